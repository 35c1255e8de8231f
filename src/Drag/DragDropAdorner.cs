/*
 * Draws a drag preview that follows the mouse: each render reads the screen cursor position,
 * converts it into the adorner's coordinates and paints the dragged element there. For tree nodes
 * it builds a fresh DragTreeItem or DragChanGrounpTreeItem bound to the node's data and sized by
 * that control's text width, instead of painting the node itself. The preview moves only when the
 * adorner is rendered again.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using DorriRo.Model.Video;

namespace DorriRo.Core.Drag
{

    public class DragDropAdorner : Adorner
    {
        FrameworkElement mDraggedElement = null;

        public DragDropAdorner(UIElement parent)
          : base(parent)
        {
            this.IsHitTestVisible = false; //Becauses we want to interact with windows below adorner
            this.mDraggedElement = parent as FrameworkElement;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (this.mDraggedElement != null)
            {
                Win32.POINT p = default(Win32.POINT);
                // GetCursorPos reports screen pixels. If it fails, nothing is drawn in this
                // render.
                if (Win32.GetCursorPos(ref p))
                {
                    Point position = new Point(p.X, p.Y);
                    //坐标屏幕化
                    position = this.PointFromScreen(position);
                    // By default the rectangle takes the element's current rendered size, with its
                    // top-left corner at the cursor.
                    Rect rectangle = new Rect(position.X, position.Y, mDraggedElement.ActualWidth, mDraggedElement.ActualHeight);
                    drawingContext.PushOpacity(1);
                    if (this.mDraggedElement is TreeViewItem)//增加通道树形列表时因为样式不一样，造成了不适用，需要单写
                    {
                        if (this.mDraggedElement.DataContext is ChannelInfo)
                        {
                            ChannelInfo channel = this.mDraggedElement.DataContext as ChannelInfo;
                            DragTreeItem dragTreeItem = new DragTreeItem();
                            dragTreeItem.DataContext = this.mDraggedElement.DataContext;
                            double txtWidth = dragTreeItem.GetControlWidth(channel?.ChanName);
                            // The preview is as wide as the channel name plus padding and a fixed
                            // 20 units high. A tree node whose data is neither a channel nor a
                            // group draws nothing.
                            rectangle = new Rect(position.X, position.Y, txtWidth, 20);
                            drawingContext.DrawRectangle(new VisualBrush(dragTreeItem), new Pen(Brushes.Transparent, 0), rectangle);
                        }
                        else if(this.mDraggedElement.DataContext is ChanGroupInfo)
                        {
                            ChanGroupInfo channelGroup = this.mDraggedElement.DataContext as ChanGroupInfo;
                            DragChanGrounpTreeItem dragTreeItem = new DragChanGrounpTreeItem();
                            dragTreeItem.DataContext = this.mDraggedElement.DataContext;
                            double txtWidth = dragTreeItem.GetControlWidth(channelGroup?.NodeName);
                            rectangle = new Rect(position.X, position.Y, txtWidth, 20);
                            drawingContext.DrawRectangle(new VisualBrush(dragTreeItem), new Pen(Brushes.Transparent, 0), rectangle);
                        }
                    }
                    else
                    {
                        // Other elements are painted through a VisualBrush of themselves, so the
                        // preview mirrors their live appearance.
                        drawingContext.DrawRectangle(new VisualBrush(this.mDraggedElement), new Pen(Brushes.Transparent, 0), rectangle);
                    }

                    // Pops the opacity pushed above, so each PushOpacity is matched before
                    // rendering ends.
                    drawingContext.Pop();
                }
            }
        }
    }
}
