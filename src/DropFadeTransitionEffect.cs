/*
 * Drop-fade transition: a cloudy effect, so its shader also gets the cloud texture and RandomSeed;
 * the shader loads from Shaders/DropFadeTransitionEffect.ps.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class DropFadeTransitionEffect : CloudyTransitionEffect
  {
    public DropFadeTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/DropFadeTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
