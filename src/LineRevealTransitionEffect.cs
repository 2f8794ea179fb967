/*
 * Line reveal transition: uses TransitionEffect's two images and Progress, shaded by the compiled
 * Shaders/LineRevealTransitionEffect.ps resource in this assembly.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class LineRevealTransitionEffect : TransitionEffect
  {
    public LineRevealTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/LineRevealTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
