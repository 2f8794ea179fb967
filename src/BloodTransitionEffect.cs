/*
 * Blood transition: a cloudy effect, so its shader also gets the cloud texture and RandomSeed; the
 * shader loads from Shaders/BloodTransitionEffect.ps.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class BloodTransitionEffect : CloudyTransitionEffect
  {
    public BloodTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/BloodTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
