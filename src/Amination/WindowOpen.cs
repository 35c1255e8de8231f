/*
 * Lazily creates one shared instance, returned by CreateWindowOpen; the public constructor still
 * allows separate instances. Init only sets its flag on the first call.
 */
using System;
using System.Collections.ObjectModel;


namespace DorriRo.Core.Amination
{
    /// <summary>
    /// 窗体透明度动画
    /// </summary>
    public class WindowOpen
    {
        public static WindowOpen sourceWindowOpen;
        public static WindowOpen CreateWindowOpen()
        {
            if (sourceWindowOpen == null)
            {
                sourceWindowOpen = new WindowOpen();
            }
            return sourceWindowOpen;
        }

        private bool isLoaded = false;
        private Random random = new Random();

        private ObservableCollection<Type> transitionTypes = new ObservableCollection<Type>();

        public WindowOpen()
        {

        }

        public void Init()
        {
            if (!isLoaded)
            {
                isLoaded = true;
            }
        }
    }
}
