/*
 * Base class for transitions that also sample a cloud texture. It places the texture on sampler
 * register 2, beside the images, Progress and RandomSeed that come from its base classes.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;

namespace SlideShow3
{
  public abstract class CloudyTransitionEffect : RandomizedTransitionEffect
  {
    internal CloudyTransitionEffect()
    {
      // The texture is read from the assembly's resources, like the shaders. UpdateShaderValue
      // pushes it to the shader at once.
      CloudImage = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/SlideShow3;component/Shaders/clouds.png", UriKind.RelativeOrAbsolute)));
      UpdateShaderValue(CloudImageProperty);
    }

    /// <summary>
    /// Bilinear sampling smooths the cloud texture, unlike the nearest-neighbour samplers used for
    /// the images.
    /// </summary>
    protected static readonly DependencyProperty CloudImageProperty =
    RegisterPixelShaderSamplerProperty("CloudImage", typeof(CloudyTransitionEffect), 2, SamplingMode.Bilinear);
    protected Brush CloudImage
    {
      get { return (Brush)GetValue(CloudImageProperty); }
      set { SetValue(CloudImageProperty, value); }
    }
  }
}
