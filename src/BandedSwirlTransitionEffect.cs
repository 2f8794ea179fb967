/*
 * Banded swirl transition: uses TransitionEffect's two images and Progress, shaded by the compiled
 * Shaders/BandedSwirlTransitionEffect.ps resource in this assembly.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class BandedSwirlTransitionEffect : TransitionEffect
  {
    public BandedSwirlTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/BandedSwirlTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
