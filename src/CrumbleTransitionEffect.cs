/*
 * Crumble transition: a cloudy effect, so its shader also gets the cloud texture and RandomSeed;
 * the shader loads from Shaders/CrumbleTransitionEffect.ps.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public class CrumbleTransitionEffect : CloudyTransitionEffect
  {
    public CrumbleTransitionEffect()
    {
      PixelShader pixelShader = new PixelShader();
      pixelShader.UriSource = new Uri("/SlideShow3;component/Shaders/CrumbleTransitionEffect.ps", UriKind.Relative);
      PixelShader = pixelShader;
    }
  }
}
