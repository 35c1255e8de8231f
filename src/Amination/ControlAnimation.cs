/*
 * Builds and starts one-shot WPF storyboards that fade an element in, or grow it and optionally
 * slide it across a Canvas. Each static method creates a fresh Storyboard, adds one timeline per
 * animated property aimed at the passed element, and calls Begin with that element, so no state is
 * kept between calls. Every storyboard uses FillBehavior.Stop. When its timelines finish, the
 * animated properties drop back to their non-animated values instead of holding the last frame. A
 * caller that wants the end state to stay must set those properties itself.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace DorriRo.Core.Amination
{
    public class ControlAnimation
    {
        /// <summary>
        /// 透明度渐变动画
        /// </summary>
        /// <param name="ele">元素</param>
        public static void AnimationShowByOpacityMask(FrameworkElement ele)
        {
            var storyboard = new Storyboard();//1.创建故事版
                                              //VisibilityAnimation			
            storyboard.FillBehavior = FillBehavior.Stop; //执行完成回到原值
            // Visibility is forced to Visible at time zero, so a hidden or collapsed element shows
            // while its Opacity climbs from 0 to 1 over 1.5 seconds.
            var VisibilityAnimation = new ObjectAnimationUsingKeyFrames();
            // The single discrete key frame at 0 s holds Visible while the storyboard runs.
            // Because of FillBehavior.Stop, Visibility and Opacity both revert once the storyboard
            // ends, so an element that was hidden before the call becomes hidden again.
            VisibilityAnimation.KeyFrames.Add(
                new DiscreteObjectKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0)),
                    Value = Visibility.Visible
                });
            Storyboard.SetTarget(VisibilityAnimation, ele);
            Storyboard.SetTargetProperty(VisibilityAnimation, new PropertyPath("Visibility"));
            storyboard.Children.Add(VisibilityAnimation);//加入到Timeline集合
            var doubleKeyAni = new DoubleAnimation();
            doubleKeyAni.Duration = new Duration(TimeSpan.FromSeconds(1.5));//设置动画持续时间为1.5秒
            // From = 0 makes every call restart the fade from fully transparent, whatever the
            // element's current opacity is.
            doubleKeyAni.From = 0;
            doubleKeyAni.To = 1;

            Storyboard.SetTarget(doubleKeyAni, ele);
            Storyboard.SetTargetProperty(doubleKeyAni, new PropertyPath("Opacity"));
            storyboard.Children.Add(doubleKeyAni);
            // Passing ele to Begin makes it the containing object, and the storyboard's clocks are
            // created for that element.
            storyboard.Begin(ele);
        }

        /// <summary>
        /// 宽度、高度渐变动画
        /// </summary>
        /// <param name="ele">元素</param>
        public static void AnimationShowByOpacitySize(FrameworkElement ele, double minWidth,double maxWidth, double minHeight, double maxHeight)
        {
            // Width and Height grow in parallel from their min to their max over 0.5 s. The
            // parameter order here is minWidth, maxWidth, minHeight, maxHeight, which differs from
            // AnimationShowByOpacitySizeAndXY.
            var storyboard = new Storyboard();//1.创建故事版
            storyboard.FillBehavior = FillBehavior.Stop;

            // This end time is shared by both key-frame timelines, so width and height reach their
            // maximum at the same moment.
            var time = TimeSpan.FromSeconds(0.5);
            //Width宽度先缩小后方法动画		
            var doubleAniWidth = new DoubleAnimationUsingKeyFrames();
            // An EasingDoubleKeyFrame with no EasingFunction interpolates linearly. The frame at 0
            // s snaps Width to minWidth and the next one reaches maxWidth at 0.5 s. For example,
            // with min 100 and max 300, Width is 200 at 0.25 s.
            var doubleKeyFrameWidth1 = new EasingDoubleKeyFrame();
            doubleKeyFrameWidth1.Value = minWidth;
            doubleKeyFrameWidth1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            doubleAniWidth.KeyFrames.Add(doubleKeyFrameWidth1);

            var doubleKeyFrameWidth2 = new EasingDoubleKeyFrame();
            doubleKeyFrameWidth2.Value = maxWidth;
            doubleKeyFrameWidth2.KeyTime = KeyTime.FromTimeSpan(time);
            doubleAniWidth.KeyFrames.Add(doubleKeyFrameWidth2);

            Storyboard.SetTarget(doubleAniWidth, ele);
            Storyboard.SetTargetProperty(doubleAniWidth, new PropertyPath("Width"));

            //Height高度先缩小后方法动画		
            var doubleAniHeight = new DoubleAnimationUsingKeyFrames();
            var doubleKeyFrameHeight1 = new EasingDoubleKeyFrame();
            doubleKeyFrameHeight1.Value = minHeight;
            doubleKeyFrameHeight1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            doubleAniHeight.KeyFrames.Add(doubleKeyFrameHeight1);

            var doubleKeyFrameHeight2 = new EasingDoubleKeyFrame();
            doubleKeyFrameHeight2.Value = maxHeight;
            doubleKeyFrameHeight2.KeyTime = KeyTime.FromTimeSpan(time);
            doubleAniHeight.KeyFrames.Add(doubleKeyFrameHeight2);

            Storyboard.SetTarget(doubleAniHeight, ele);
            Storyboard.SetTargetProperty(doubleAniHeight, new PropertyPath("Height"));

            //宽度、高度
            storyboard.Children.Add(doubleAniWidth);
            storyboard.Children.Add(doubleAniHeight);
            // After 0.5 s the storyboard stops and Width and Height fall back to their local
            // values, because FillBehavior is Stop.
            storyboard.Begin(ele);
        }


        /// <summary>
        /// 宽度、高度、位置渐变动画
        /// </summary>
        /// <param name="ele">元素</param>
        public static void AnimationShowByOpacitySizeAndXY(FrameworkElement ele, double minWidth, double minHeight, double maxWidth, double maxHeight, double scrX, double scrY, double dstX, double dstY)
        {
            // Same growth as AnimationShowByOpacitySize, but the parameters come as minWidth,
            // minHeight, maxWidth, maxHeight, and the element also moves from (scrX, scrY) to
            // (dstX, dstY).
            var storyboard = new Storyboard();//1.创建故事版
            storyboard.FillBehavior = FillBehavior.Stop;

            var time = TimeSpan.FromSeconds(0.5);


            //Width宽度先缩小后方法动画		
            var doubleAniWidth = new DoubleAnimationUsingKeyFrames();
            var doubleKeyFrameWidth1 = new EasingDoubleKeyFrame();
            doubleKeyFrameWidth1.Value = minWidth;
            doubleKeyFrameWidth1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            doubleAniWidth.KeyFrames.Add(doubleKeyFrameWidth1);

            var doubleKeyFrameWidth2 = new EasingDoubleKeyFrame();
            doubleKeyFrameWidth2.Value = maxWidth;
            doubleKeyFrameWidth2.KeyTime = KeyTime.FromTimeSpan(time);
            doubleAniWidth.KeyFrames.Add(doubleKeyFrameWidth2);

            Storyboard.SetTarget(doubleAniWidth, ele);
            Storyboard.SetTargetProperty(doubleAniWidth, new PropertyPath("Width"));

            //Height高度先缩小后方法动画		
            var doubleAniHeight = new DoubleAnimationUsingKeyFrames();
            var doubleKeyFrameHeight1 = new EasingDoubleKeyFrame();
            doubleKeyFrameHeight1.Value = minHeight;
            doubleKeyFrameHeight1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            doubleAniHeight.KeyFrames.Add(doubleKeyFrameHeight1);

            var doubleKeyFrameHeight2 = new EasingDoubleKeyFrame();
            doubleKeyFrameHeight2.Value = maxHeight;
            doubleKeyFrameHeight2.KeyTime = KeyTime.FromTimeSpan(time);
            doubleAniHeight.KeyFrames.Add(doubleKeyFrameHeight2);

            Storyboard.SetTarget(doubleAniHeight, ele);
            Storyboard.SetTargetProperty(doubleAniHeight, new PropertyPath("Height"));

            //Left定位左边动画
            var doubleAniLeft = new DoubleAnimationUsingKeyFrames();
            var doubleKeyFrameLeft1 = new EasingDoubleKeyFrame();
            doubleKeyFrameLeft1.Value = scrX;
            doubleKeyFrameLeft1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            doubleAniLeft.KeyFrames.Add(doubleKeyFrameLeft1);

            var doubleKeyFrameLeft2 = new EasingDoubleKeyFrame();
            doubleKeyFrameLeft2.Value = dstX;
            doubleKeyFrameLeft2.KeyTime = KeyTime.FromTimeSpan(time);
            doubleAniLeft.KeyFrames.Add(doubleKeyFrameLeft2);

            Storyboard.SetTarget(doubleAniLeft, ele);
            // "(Canvas.Left)" targets the attached property, so the move only affects layout when
            // ele sits directly in a Canvas.
            Storyboard.SetTargetProperty(doubleAniLeft, new PropertyPath("(Canvas.Left)"));

            //Top定位上边动画
            var doubleAniTop = new DoubleAnimationUsingKeyFrames();
            var doubleKeyFrameTop1 = new EasingDoubleKeyFrame();
            doubleKeyFrameTop1.Value = scrY;
            doubleKeyFrameTop1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            doubleAniTop.KeyFrames.Add(doubleKeyFrameTop1);

            var doubleKeyFrameTop2 = new EasingDoubleKeyFrame();
            doubleKeyFrameTop2.Value = dstY;
            doubleKeyFrameTop2.KeyTime = KeyTime.FromTimeSpan(time);
            doubleAniTop.KeyFrames.Add(doubleKeyFrameTop2);

            Storyboard.SetTarget(doubleAniTop, ele);
            Storyboard.SetTargetProperty(doubleAniTop, new PropertyPath("(Canvas.Top)"));
            //把动画加入到Children集合
            storyboard.Children.Add(doubleAniWidth);
            storyboard.Children.Add(doubleAniHeight);
            storyboard.Children.Add(doubleAniLeft);
            storyboard.Children.Add(doubleAniTop);
            // All four timelines end at 0.5 s, so size and position finish together before
            // FillBehavior.Stop reverts them.
            storyboard.Begin(ele);
        }
    }
}
