/*
 * Draws and animates a decoration on a given Canvas: two stroked polylines run from the canvas's
 * left and right edges toward an arrow image, and a glowing ellipse travels endlessly along each
 * line. The entry point is SetArrorCenter. Its first call creates the visuals and adds them to the
 * canvas once, guarded by _isLoaded. Every call then re-centres the images on x, rebuilds the line
 * geometry and motion paths from x and the current canvas size, and restarts the shared
 * storyboard. The same storyboard also loops a highlight image's opacity from 0 to 1.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Media.Effects;

namespace DorriRo.Core.Amination
{
    /// <summary>
    /// 场景中心动画
    /// </summary>
    public class SenceAnimation
    {
        private Canvas _canvas = null;
        /// <summary>
        /// Arrow image size. It is used to centre the images on x and to place them fully above the
        /// canvas top.
        /// </summary>
        private double _arrowHeight = 24;
        private double _arrowWidth = 44;
        private double _x = 0;
        private double _y = 0;
        private double _lineWidth = 2;
        private double _ellipseWidth = 8;
        private double _ellipseOffsetX = 0;
        private double _ellipseOffsetY = 2;
        private double _leftLineOffsetX = 0;
        private double _leftLineOffsetY = 0;
        private double _rightLineOffsetX = 0;
        private double _rightLineOffsetY = 0;
        /// <summary>
        /// Horizontal run and vertical drop of each line's slanted leg, which goes from y = 30 up
        /// to y = 0.
        /// </summary>
        private double _bothSides = 13;
        private double _bothHeight = 30;
        private double _canvasWidth = 0;
        private double _canvasHeight = 0;
        private SolidColorBrush _lineBrush = null;
        private Brush _ellipseFillBrush = null;
        /// <summary>
        /// The 5 s period is shared by both ellipse paths and the opacity pulse, so all of them
        /// restart in step.
        /// </summary>
        private Duration _duration = new Duration(TimeSpan.FromSeconds(5));
        private Path _leftPath = null;
        private Path _rightPath = null;
        private Ellipse _ellipseLeft = null;
        private Ellipse _ellipseRight = null;
        /// <summary>
        /// The path animations drive X and Y of these transforms, which moves each ellipse away
        /// from its Canvas position at (0,0).
        /// </summary>
        private TranslateTransform _tranLeft = new TranslateTransform();
        private TranslateTransform _tranRight = new TranslateTransform();
        private Image _imageDefault = null;
        private Image _imageHighlight = null;
        private Storyboard _storyboard = null;
        private bool _isLoaded = false;

        public SenceAnimation(Canvas canvas)
        {
            // The constructor overrides several field initializers: the left and right line
            // insets, the ellipse diameter of 16, and the vertical offset derived from it.
            _canvas = canvas;
            _leftLineOffsetX = 5;
            _rightLineOffsetX = 2.5;
            _ellipseWidth = 16;
            // 16 / 2 = 8 is the ellipse radius. Subtracting it from the path's Y puts the
            // ellipse's vertical centre on the drawn line rather than its top edge.
            _ellipseOffsetY = _ellipseWidth / 2;
            var colorA = ColorConverter.ConvertFromString("#14d1d1");
            var colorB = ColorConverter.ConvertFromString("#00feff");
            // ConvertFromString returns object, so the result is cast to Color before a brush can
            // be built from it.
            _lineBrush = new SolidColorBrush((Color)colorA);
            // The radial fill is opaque at the centre and reaches alpha 0 at the rim, so each
            // ellipse is drawn as a soft glow with no hard edge.
            var opacityBrush = new RadialGradientBrush();
            opacityBrush.GradientStops.Add(new GradientStop() { Color = Color.FromRgb(0, 254, 255), Offset = 0 });
            opacityBrush.GradientStops.Add(new GradientStop() { Color = Color.FromRgb(60, 254, 255), Offset = 0.4 });
            opacityBrush.GradientStops.Add(new GradientStop() { Color = Color.FromArgb(0, 0, 254, 255), Offset = 1 });
            _ellipseFillBrush = opacityBrush;
            // The storyboard is created once and reused; CreateStoryboard only swaps its children.
            _storyboard = new Storyboard();
        }

        /// <summary>
        /// 设置加载窗口的宽，以及事情箭头的中心点位置
        /// </summary>
        /// <param name="x"></param>
        public void SetArrorCenter(double x)
        {
            // The canvas must already be laid out, because ActualWidth and ActualHeight are 0
            // before layout, which would start the right line at x = -2.5.
            _x = x;
            _canvasWidth = _canvas.ActualWidth;
            _canvasHeight = _canvas.ActualHeight;
            if (!this._isLoaded)
            {
                CreateItems();
                this._isLoaded = true;
            }
            // Both images are centred horizontally on x. With x = 400 their left edge is 400 - 22
            // = 378. A top of -24 places them just above the canvas.
            Canvas.SetLeft(_imageDefault, x - _arrowWidth / 2);
            Canvas.SetTop(_imageDefault, -1 * _arrowHeight);
            Canvas.SetLeft(_imageHighlight, x - _arrowWidth / 2);
            Canvas.SetTop(_imageHighlight, -1 * _arrowHeight);
            // The storyboard is rebuilt on every call so the paths follow the new x and canvas
            // width. Begin then restarts every timeline from time zero.
            CreateStoryboard();
            _storyboard.Begin();
        }

        private void CreateItems()
        {
            _leftPath = new Path();
            _leftPath.Stroke = _lineBrush;
            _leftPath.StrokeThickness = _lineWidth;
            Canvas.SetLeft(_leftPath, 0);
            Canvas.SetTop(_leftPath, 0);

            _rightPath = new Path();
            _rightPath.Stroke = _lineBrush;
            _rightPath.StrokeThickness = _lineWidth;
            Canvas.SetLeft(_rightPath, 0);
            Canvas.SetTop(_rightPath, 0);

            _ellipseLeft = new Ellipse();
            _ellipseLeft.Width = _ellipseWidth;
            _ellipseLeft.Height = _ellipseWidth;
            _ellipseLeft.Fill = _ellipseFillBrush;
            _ellipseLeft.RenderTransformOrigin = new Point(2, 2);
            _ellipseLeft.RenderTransform = _tranLeft;
            Canvas.SetLeft(_ellipseLeft, 0);
            Canvas.SetTop(_ellipseLeft, 0);
            // A ZIndex of 99 draws the ellipses above the lines and images, which keep the default
            // of 0.
            Panel.SetZIndex(_ellipseLeft, 99);

            _ellipseRight = new Ellipse();
            _ellipseRight.Width = _ellipseWidth;
            _ellipseRight.Height = _ellipseWidth;
            _ellipseRight.Fill = _ellipseFillBrush;
            _ellipseRight.RenderTransformOrigin = new Point(2, 2);
            _ellipseRight.RenderTransform = _tranRight;
            Canvas.SetLeft(_ellipseRight, 0);
            Canvas.SetTop(_ellipseRight, 0);
            Panel.SetZIndex(_ellipseRight, 99);
            var converter = new ImageSourceConverter();
            // Both images load the same resource from the DorriRo.Skin assembly. The second one
            // differs only because its opacity is animated.
            var defaultSource = (ImageSource)converter.ConvertFromString("pack://application:,,,/DorriRo.Skin;component/Scenes/animationStart.png");
            var highlightSource = (ImageSource)converter.ConvertFromString("pack://application:,,,/DorriRo.Skin;component/Scenes/animationStart.png");
            _imageDefault = new Image();
            _imageDefault.Opacity = 1;
            _imageDefault.Source = defaultSource;
            Canvas.SetLeft(_imageDefault, 0);
            Canvas.SetTop(_imageDefault, 0);

            _imageHighlight = new Image();
            _imageHighlight.Opacity = 0;
            _imageHighlight.Source = highlightSource;
            Canvas.SetLeft(_imageHighlight, 0);
            Canvas.SetTop(_imageHighlight, 0);

            // Add order sets the stacking among equal ZIndex values: the lines come first, and the
            // highlight image ends up on top of the default image.
            _canvas.Children.Add(_leftPath);
            _canvas.Children.Add(_rightPath);
            _canvas.Children.Add(_ellipseLeft);
            _canvas.Children.Add(_ellipseRight);
            _canvas.Children.Add(_imageDefault);
            _canvas.Children.Add(_imageHighlight);
        }

        private void CreateStoryboard()
        {
            if (_storyboard == null)
            {
                _storyboard = new Storyboard();
            }
            // The running clocks are stopped before Children is replaced, so the old timelines no
            // longer drive the transforms and the image.
            _storyboard.Stop();

            // A new collection is filled with five timelines: X and Y for each ellipse, plus the
            // opacity pulse.
            var timelines = new TimelineCollection();
            CreateLeftTimeLine(timelines);
            CreateRightTimeLine(timelines);
            CreateEllipseTimeLine(timelines);
            _storyboard.Children = timelines;
        }

        private void CreateLeftTimeLine(TimelineCollection timelines)
        {
            var leftFigure = new PathFigure();
            // The left line starts at (5, 30), rises to (18, 0), then runs right to the arrow's
            // left edge plus 5. With x = 400 that last point is (383, 0).
            leftFigure.StartPoint = new Point(0 + _leftLineOffsetX, _bothHeight);
            leftFigure.Segments.Add(new LineSegment() { Point = new Point(_bothSides + _leftLineOffsetX, _leftLineOffsetY) });
            leftFigure.Segments.Add(new LineSegment() { Point = new Point(_x - _arrowWidth / 2 + _leftLineOffsetX, _leftLineOffsetY) });
            var leftGeo = new PathGeometry();
            leftGeo.Figures.Add(leftFigure);
            _leftPath.Data = leftGeo;

            var ellipseFigure = new PathFigure();
            // The ellipse path uses the same points shifted up by 8, the ellipse radius.
            ellipseFigure.StartPoint = new Point(0 + _leftLineOffsetX, _bothHeight - _ellipseOffsetY);
            ellipseFigure.Segments.Add(new LineSegment() { Point = new Point(_bothSides + _leftLineOffsetX, _leftLineOffsetY - _ellipseOffsetY) });
            ellipseFigure.Segments.Add(new LineSegment() { Point = new Point(_x - _arrowWidth / 2 + _leftLineOffsetX, _leftLineOffsetY - _ellipseOffsetY) });
            var ellipseFigures = new PathFigureCollection();

            // X and Y are driven by separate DoubleAnimationUsingPath timelines over the same
            // geometry and duration, so together they trace the path in sync.
            var leftanimateX = new DoubleAnimationUsingPath();
            leftanimateX.Duration = _duration;
            leftanimateX.Source = PathAnimationSource.X;
            Storyboard.SetTarget(leftanimateX, _ellipseLeft);
            Storyboard.SetTargetProperty(leftanimateX, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            // With Forever, each 5 s cycle jumps the ellipse back to the line's start.
            leftanimateX.RepeatBehavior = RepeatBehavior.Forever;
            ellipseFigures.Add(ellipseFigure);
            var geoPath = new PathGeometry();
            geoPath.Figures = ellipseFigures;
            // The left animations get a flattened copy of the geometry, while the right ones use
            // theirs directly. For these straight segments the traced points are the same.
            leftanimateX.PathGeometry = geoPath.GetFlattenedPathGeometry();
            timelines.Add(leftanimateX);

            var leftanimateY = new DoubleAnimationUsingPath();
            leftanimateY.Duration = _duration;
            leftanimateY.Source = PathAnimationSource.Y;
            Storyboard.SetTarget(leftanimateY, _ellipseLeft);
            Storyboard.SetTargetProperty(leftanimateY, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
            leftanimateY.RepeatBehavior = RepeatBehavior.Forever;
            leftanimateY.PathGeometry = geoPath.GetFlattenedPathGeometry();
            timelines.Add(leftanimateY);
        }
        private void CreateRightTimeLine(TimelineCollection timelines)
        {
            var rightFigure = new PathFigure();
            // This mirrors the left line. With width 800 and x = 400 it runs (797.5, 30) → (784.5,
            // 0) → (419.5, 0), so both ellipses travel toward the arrow.
            rightFigure.StartPoint = new Point(_canvasWidth - _rightLineOffsetX, _bothHeight);
            rightFigure.Segments.Add(new LineSegment() { Point = new Point(_canvasWidth - _bothSides - _rightLineOffsetX, _rightLineOffsetY) });
            rightFigure.Segments.Add(new LineSegment() { Point = new Point(_x + _arrowWidth / 2 - _rightLineOffsetX, _rightLineOffsetY) });
            var rightGeo = new PathGeometry();
            rightGeo.Figures.Add(rightFigure);
            _rightPath.Data = rightGeo;

            var ellipseFigure = new PathFigure();
            ellipseFigure.StartPoint = new Point(_canvasWidth - _rightLineOffsetX, _bothHeight - _ellipseOffsetY);
            ellipseFigure.Segments.Add(new LineSegment() { Point = new Point(_canvasWidth - _bothSides - _rightLineOffsetX, _rightLineOffsetY - _ellipseOffsetY) });
            ellipseFigure.Segments.Add(new LineSegment() { Point = new Point(_x + _arrowWidth / 2 - _rightLineOffsetX, _rightLineOffsetY - _ellipseOffsetY) });
            var geo = new PathGeometry();
            geo.Figures.Add(ellipseFigure);

            var rightanimateX = new DoubleAnimationUsingPath();
            rightanimateX.Source = PathAnimationSource.X;
            rightanimateX.Duration = _duration;
            Storyboard.SetTarget(rightanimateX, _ellipseRight);
            Storyboard.SetTargetProperty(rightanimateX, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            rightanimateX.RepeatBehavior = RepeatBehavior.Forever;
            rightanimateX.PathGeometry = geo;
            timelines.Add(rightanimateX);

            var rightanimateY = new DoubleAnimationUsingPath();
            rightanimateY.Source = PathAnimationSource.Y;
            rightanimateY.Duration = _duration;
            Storyboard.SetTarget(rightanimateY, _ellipseRight);
            Storyboard.SetTargetProperty(rightanimateY, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
            rightanimateY.RepeatBehavior = RepeatBehavior.Forever;
            rightanimateY.PathGeometry = geo;
            timelines.Add(rightanimateY);
        }

        private void CreateEllipseTimeLine(TimelineCollection timelines)
        {
            // The highlight image's opacity goes from 0 to 1 over 5 s, then snaps back to 0 on
            // each repeat.
            var doubleKeyAni = new DoubleAnimation();
            doubleKeyAni.Duration = _duration;
            doubleKeyAni.From = 0;
            doubleKeyAni.To = 1;
            Storyboard.SetTarget(doubleKeyAni, _imageHighlight);
            Storyboard.SetTargetProperty(doubleKeyAni, new PropertyPath(Image.OpacityProperty));
            doubleKeyAni.RepeatBehavior = RepeatBehavior.Forever;
            timelines.Add(doubleKeyAni);
        }

        private void CreateEllipseTimeLineForAnimation()
        {
            var doubleKeyAni = new DoubleAnimation();
            doubleKeyAni.Duration = new Duration(TimeSpan.FromSeconds(2));//设置动画持续时间为2秒
            doubleKeyAni.From = 0;
            doubleKeyAni.To = 1;
            doubleKeyAni.RepeatBehavior = RepeatBehavior.Forever;
            // Ellipse.OpacityProperty is the inherited UIElement.OpacityProperty, so it applies to
            // the Image. This 2 s pulse starts directly on the element with BeginAnimation,
            // outside _storyboard.
            this._imageHighlight.BeginAnimation(Ellipse.OpacityProperty, doubleKeyAni);
        }
    }
}
