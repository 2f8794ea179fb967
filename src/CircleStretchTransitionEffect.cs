/*
 * Circle-stretch transition: uses TransitionEffect's two images and Progress, shaded by the
 * compiled Shaders/CircleStretchTransitionEffect.ps resource in this assembly.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class CircleStretchTransitionEffect : TransitionEffect
  {
    public CircleStretchTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/CircleStretchTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
