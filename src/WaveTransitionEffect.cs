/*
 * Wave transition: uses TransitionEffect's two images and Progress, shaded by the compiled
 * Shaders/WaveTransitionEffect.ps resource in this assembly.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;
namespace SlideShow3
{
  public class WaveTransitionEffect : TransitionEffect
  {
    public WaveTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/WaveTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
