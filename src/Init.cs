/*
 * A single-input pixel shader effect loaded from Shaders/Init.ps. It is not a TransitionEffect, so
 * it has no OldImage or Progress and cannot be put in SG.te.
 */
namespace SlideShow3
{
  using System;
  using System.Windows;
  using System.Windows.Media;
  using System.Windows.Media.Effects;

  internal class Init : ShaderEffect
  {
    #region Constructors

    private PixelShader pixelShader = new PixelShader();
    public Init()
    {

      pixelShader.UriSource = new Uri(
        "/SlideShow3;component/Shaders/Init.ps", UriKind.Relative);
      PixelShader = pixelShader;
      // Pushes Input's default value to the shader now, because the sampler's change callback runs
      // only when the value is later set.
      UpdateShaderValue(InputProperty);
    }

    #endregion
    #region Dependency properties
    public static readonly DependencyProperty InputProperty =
      RegisterPixelShaderSamplerProperty("Input", typeof(Init), 0);

    #endregion

    #region Properties
    public Brush Input
    {
      get { return (Brush)GetValue(InputProperty); }
      set { SetValue(InputProperty, value); }
    }
    #endregion

  }
}
