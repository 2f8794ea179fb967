/*
 * Blinds transition: uses TransitionEffect's two images and Progress, shaded by the compiled
 * Shaders/BlindsTransitionEffect.ps resource in this assembly.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class BlindsTransitionEffect : TransitionEffect
  {
    public BlindsTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/BlindsTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
