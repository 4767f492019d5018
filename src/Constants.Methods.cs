namespace CALREBEX
{
    /// <summary>
    /// The methods and properties part of Constants; it holds no members yet.
    /// </summary>
    partial class Constants
    {
        #region Methods and Properties
        #endregion Methods and Properties
    }
}
