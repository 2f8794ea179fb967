/*
 * Swirl transition. Its shader gets a twist amount in constant register 1, π by default, along
 * with TransitionEffect's two images and Progress.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class SwirlTransitionEffect : TransitionEffect
  {
    /// <summary>
    /// Chains to the parameterless constructor first, so the shader is loaded before the given
    /// twist is stored and sent through the property callback.
    /// </summary>
    public SwirlTransitionEffect(double twist) : this()
    {
      TwistAmount = twist;
    }
    public SwirlTransitionEffect()
    {
      UpdateShaderValue(TwistAmountProperty);
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/SwirlTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
    public double TwistAmount
    {
      get { return (double)GetValue(TwistAmountProperty); }
      set { SetValue(TwistAmountProperty, value); }
    }
    /// <summary>
    /// The default is Math.PI.
    /// </summary>
    public static readonly DependencyProperty TwistAmountProperty =
      DependencyProperty.Register("TwistAmount", typeof(double),
        typeof(SwirlTransitionEffect),
        new UIPropertyMetadata(Math.PI, PixelShaderConstantCallback(1)));
  }
}
