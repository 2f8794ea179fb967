/*
 * Pixelate-out transition: uses TransitionEffect's two images and Progress, shaded by the compiled
 * Shaders/PixelateOutTransitionEffect.ps resource in this assembly.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class PixelateOutTransitionEffect : TransitionEffect
  {
    public PixelateOutTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/PixelateOutTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
