/*
 * Adds a RandomSeed value to a transition and passes it to the shader in constant register 1, with
 * a default of 0.0. The constructor pushes that default because the change callback fires only on
 * later assignments.
 */
using System.Windows;
using System.Windows.Media.Effects;

namespace SlideShow3
{
  public abstract class RandomizedTransitionEffect : TransitionEffect
  {
    internal RandomizedTransitionEffect()
    {
      UpdateShaderValue(RandomSeedProperty);
    }

    public static readonly DependencyProperty RandomSeedProperty =
      DependencyProperty.Register("RandomSeed", typeof(double),
        typeof(RandomizedTransitionEffect),
        new UIPropertyMetadata(0.0, PixelShaderConstantCallback(1)));
    public double RandomSeed
    {
      get { return (double)GetValue(RandomSeedProperty); }
      set { SetValue(RandomSeedProperty, value); }
    }
  }
}
