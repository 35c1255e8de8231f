/*
 * Places WPF windows on the monitors listed in SysConsts.AllScreens, and closes or hides the
 * window that holds a given control. Each Display overload ends in the screen-based Display, which
 * sizes or centers the window from the screen's Bounds, restores it if minimized, then shows and
 * activates it. When SysConsts.IsMultiScreenModel is set, DisplayOtherScreen asks GetFreeScreen
 * for a secondary monitor, and GetFreeScreen records the window against that monitor in the static
 * DictScreen map that all callers share. GetScreenIndex then turns the chosen screen back into its
 * position in AllScreens for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DorriRo.Model.Sys;

namespace DorriRo.Core.UtilityMethod
{
    public class DisplayHelper
    {
        /// <summary>
        /// Maps each secondary screen handed out by GetFreeScreen to the windows placed on it; the
        /// primary screen is never added as a key. Closed windows stay listed until GetFreeScreen
        /// next visits that screen and prunes them.
        /// </summary>
        private static Dictionary<System.Windows.Forms.Screen, List<Window>> DictScreen = new Dictionary<System.Windows.Forms.Screen, List<Window>>();
        private static int MultiScreenCount = 0;

        /// <summary>
        /// Full screen covers the whole Bounds rectangle, taskbar included. Otherwise the window
        /// keeps its current size and is centered in Bounds: for example Bounds X=1920, Width=1920
        /// and a window Width of 800 give Left = 1920 + (1920 - 800) / 2 = 2480.
        /// </summary>
        public static void Display(System.Windows.Forms.Screen screen, Window window, bool fullScreen)
        {
            if (fullScreen)
            {
                window.Top = screen.Bounds.Y;
                window.Left = screen.Bounds.X;
                window.Width = screen.Bounds.Width;
                window.Height = screen.Bounds.Height;
            }
            else
            {
                window.Left = screen.Bounds.X + (screen.Bounds.Width - window.Width) / 2;
                window.Top = screen.Bounds.Y + (screen.Bounds.Height - window.Height) / 2;
            }

            // Restored first so that Show and Activate bring the window up at the position just
            // set instead of leaving it minimized.
            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }

            // Manual makes WPF honor Left and Top on a window's first Show instead of recomputing
            // them from a startup location such as CenterScreen.
            window.WindowStartupLocation = WindowStartupLocation.Manual;

            window.Show();
            window.Activate();
        }

        /// <summary>
        /// Moves the window to the screen's Bounds origin without showing it. Full screen takes the
        /// Bounds size; otherwise it takes the WorkingArea size, which leaves out the taskbar,
        /// while the origin still comes from Bounds.
        /// </summary>
        public static void SetWindowSize(System.Windows.Forms.Screen screen, Window window, bool fullScreen)
        {
            window.Top = screen.Bounds.Y;
            window.Left = screen.Bounds.X;

            if (fullScreen)
            {
                window.Width = screen.Bounds.Width;
                window.Height = screen.Bounds.Height;
            }
            else
            {
                window.Width = (screen.WorkingArea.Width);
                window.Height = (screen.WorkingArea.Height);
            }
        }

        /// <summary>
        /// index is 1-based, so 1 selects AllScreens[0]. An index past the end of AllScreens falls
        /// back to the primary screen: index 3 with two screens becomes 2, which fails the Count
        /// test.
        /// </summary>
        public static void Display(int index, Window win, bool fullScreen = false)
        {
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.PrimaryScreen;
            
            index -= 1;
            if (index < SysConsts.AllScreens.Count)
            {
                screen = SysConsts.AllScreens[index];
            }

            Display(screen, win, fullScreen);
        }

        public static void Display(Window win, bool fullScreen = false)
        {
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.PrimaryScreen;
            Display(screen, win, fullScreen);
        }

        /// <summary>
        /// Returns the AllScreens position of the screen the window was shown on. The choice
        /// follows SysConsts.IsMultiScreenModel: a free secondary screen from GetFreeScreen when it
        /// is set, otherwise the primary screen.
        /// </summary>
        public static int DisplayOtherScreen(Window win, bool fullScreen = false, bool isMultiScreenModel = false)
        {
            int index = 0;
            if (SysConsts.IsMultiScreenModel)
            {
                var screen = GetFreeScreen(win);
                index = GetScreenIndex(screen);
                Display(screen, win, fullScreen);
            }
            else
            {
                index = GetScreenIndex(System.Windows.Forms.Screen.PrimaryScreen);
                Display(System.Windows.Forms.Screen.PrimaryScreen, win, fullScreen);
            }

            return index;
        }

        /// <summary>
        /// Same as the single-screen branch of DisplayOtherScreen, whatever
        /// SysConsts.IsMultiScreenModel says; nothing is recorded in DictScreen.
        /// </summary>
        public static int DisplayInPrimaryScreen(Window win, bool fullScreen = false)
        {
            int index = GetScreenIndex(System.Windows.Forms.Screen.PrimaryScreen);
            Display(System.Windows.Forms.Screen.PrimaryScreen, win, fullScreen);
            return index;
        }

        /// <summary>
        /// Picks a secondary screen for the window and records it in DictScreen, trying secondary
        /// screens in AllScreens order. A screen never seen before, or one whose recorded windows
        /// have all closed, is taken at once. If every one is busy, the screen with the fewest
        /// recorded windows after pruning wins, the first met on a tie: A holding 1 and B holding 2
        /// gives A, which then holds 2. With one screen the primary is returned and nothing is
        /// recorded.
        /// </summary>
        public static System.Windows.Forms.Screen GetFreeScreen(Window win)
        {
            System.Windows.Forms.Screen resultScreen = System.Windows.Forms.Screen.PrimaryScreen;

            if (SysConsts.AllScreens.Count > 1)//如果是多屏
            {
                var isOK = false;
                foreach (System.Windows.Forms.Screen item in SysConsts.AllScreens)
                {
                    //如果为主屏，则跳过
                    if (item.Primary)
                    {
                        continue;
                    }
                    if (DictScreen.ContainsKey(item))
                    {
                        List<Window> lstWin = DictScreen[item];
                        List<Window> lstWinRemove = new List<Window>();
                        // Starts as free and turns false as soon as any recorded window is still
                        // open; windows that IsExists no longer finds are collected so they can be
                        // removed after the loop.
                        isOK = true;
                        foreach (var itemWin in lstWin)
                        {
                            if (itemWin.IsExists())
                            {
                                isOK = false;
                            }
                            else
                            {
                                lstWinRemove.Add(itemWin);
                            }
                        }

                        //删除已经不存在的窗体
                        lstWin.RemoveAll(w => lstWinRemove.Contains(w));
                        if (isOK)
                        {
                            resultScreen = item;
                            lstWin.Add(win);
                            break;
                        }
                    }
                    else
                    {
                        resultScreen = item;
                        List<Window> lstWin = new List<Window>();
                        lstWin.Add(win);
                        DictScreen.Add(item, lstWin);
                        isOK = true;
                        break;
                    }
                }

                // Reached only when no secondary screen was free, so each one was pruned above and
                // the smallest list decides.
                if (!isOK)
                {
                    var count = int.MaxValue;
                    System.Windows.Forms.Screen screenTemp = null;
                    foreach (var item in DictScreen)
                    {
                        var tempCount = item.Value.Count;
                        if (tempCount < count)
                        {
                            screenTemp = item.Key;
                            count = tempCount;
                        }
                    }
                    if (screenTemp != null)
                    {
                        DictScreen[screenTemp].Add(win);
                        resultScreen = screenTemp;
                    }
                }
            }

            return resultScreen;
        }

        /// <summary>
        /// 按照控件查找父窗体，如查找到将关闭窗体；没查找到不关闭
        /// </summary>
        /// <param name="control">控件</param>
        public static void CloseWindow(FrameworkElement control)
        {
            // Walks the logical tree by Parent, one recursive call per level; if the chain ends
            // without reaching a Window, nothing is closed.
            if (control.Parent != null)
            {
                if (control.Parent is Window)
                {
                    ((Window)control.Parent).Close();
                }
                else
                {
                    DisplayHelper.CloseWindow((FrameworkElement)control.Parent);
                }
            }
        }

        /// <summary>
        /// 按照控件查找视觉树中的父窗体，如查找到将关闭窗体；没查找到不关闭
        /// </summary>
        /// <param name="control">控件</param>
        public static void CloseVisualWindow(FrameworkElement control)
        {
            // Uses the visual tree rather than logical Parent, so it can reach the window from
            // elements whose logical Parent is null, such as parts of a template.
            Window win = control.FindVisualParent<Window>();

            if (win != null)
            {
                win.Close();
            }
        }

        /// <summary>
        /// 从逻辑树中查找父窗体，设置指定是否显示
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="visibility">显示或隐藏</param>
        public static void SetWindowVisible(FrameworkElement control, Visibility visibility)
        {
            // Same logical-tree walk as CloseWindow, setting Visibility instead of closing.
            if (control.Parent != null)
            {
                if (control.Parent is Window)
                {
                    ((Window)control.Parent).Visibility = visibility;
                }
                else
                {
                    DisplayHelper.SetWindowVisible((FrameworkElement)control.Parent, visibility);
                }
            }
        }

        /// <summary>
        /// Returns the position of the first entry that == matches the given screen; a screen not
        /// found yields 0, the same value as the first entry.
        /// </summary>
        public static int GetScreenIndex(System.Windows.Forms.Screen screen)
        {
            int index = 0;
            for (int i = 0; i < SysConsts.AllScreens.Count; i++)
            {
                var itemScreen = SysConsts.AllScreens[i];

                if (itemScreen == screen)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }
    }
}
