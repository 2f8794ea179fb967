/*
 * Holds no state; its constructor takes a WrapPanel and does nothing with it.
 */
namespace SlideShow3
{
  internal class Settings
  {
    #region Constructor

    public Settings(System.Windows.Controls.WrapPanel wp)
    {
    }

    #endregion
  }
}
