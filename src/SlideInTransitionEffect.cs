/*
 * Slide-in transition. Its shader gets SlideAmount, a Point passed in constant register 1, along
 * with TransitionEffect's two images and Progress.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class SlideInTransitionEffect : TransitionEffect
  {
    public SlideInTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/SlideInTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
      UpdateShaderValue(SlideAmountProperty);
    }

    /// <summary>
    /// The default is (1, 0). The constructor pushes it with UpdateShaderValue, and later
    /// assignments reach the shader through the change callback.
    /// </summary>
    public static readonly DependencyProperty SlideAmountProperty =
      DependencyProperty.Register("SlideAmount", typeof(Point),
        typeof(SlideInTransitionEffect),
        new UIPropertyMetadata(new Point(1, 0), PixelShaderConstantCallback(1)));

    public Point SlideAmount
    {
      get { return (Point)GetValue(SlideAmountProperty); }
      set { SetValue(SlideAmountProperty, value); }
    }
  }
}
