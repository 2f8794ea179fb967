/*
 * Least-bright transition: uses TransitionEffect's two images and Progress, shaded by the compiled
 * Shaders/LeastBrightTransitionEffect.ps resource in this assembly.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class LeastBrightTransitionEffect : TransitionEffect
  {
    public LeastBrightTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/LeastBrightTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
