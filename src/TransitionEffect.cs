/*
 * Base class of every slide transition: a pixel shader effect that gets Input on sampler 0,
 * OldImage on sampler 1 and Progress on constant register 0. Derived classes load their own shader
 * and may add more registers. SG keeps instances of them in its te list.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public abstract class TransitionEffect : ShaderEffect
  {
    /// <summary>
    /// UpdateShaderValue sends each default to the shader now, because the change callbacks fire
    /// only when a value is later set.
    /// </summary>
    internal TransitionEffect()
    {
      UpdateShaderValue(InputProperty);
      UpdateShaderValue(OldImageProperty);
      UpdateShaderValue(ProgressProperty);
    }

    /// <summary>
    /// Both image samplers use nearest-neighbour sampling, so pixels are read without smoothing.
    /// </summary>
    public static readonly DependencyProperty InputProperty =
      RegisterPixelShaderSamplerProperty("Input", typeof(TransitionEffect), 0, SamplingMode.NearestNeighbor);
    public static readonly DependencyProperty OldImageProperty =
      RegisterPixelShaderSamplerProperty("OldImage", typeof(TransitionEffect), 1, SamplingMode.NearestNeighbor);
    public static readonly DependencyProperty ProgressProperty =
      DependencyProperty.Register("Progress", typeof(double), typeof(TransitionEffect),
      new UIPropertyMetadata(0.0, PixelShaderConstantCallback(0)));

    /// <summary>
    /// Hidden from property browsers such as a designer's property grid.
    /// </summary>
    [Browsable(false)]
    public Brush Input
    {
      get { return (Brush)GetValue(InputProperty); }
      set { SetValue(InputProperty, value); }
    }
    public Brush OldImage
    {
      get { return (Brush)GetValue(OldImageProperty); }
      set { SetValue(OldImageProperty, value); }
    }
    public double Progress
    {
      get { return (double)GetValue(ProgressProperty); }
      set { SetValue(ProgressProperty, value); }
    }
  }
}
