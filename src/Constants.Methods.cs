namespace CALREBEX._0
{
    /// <summary>
    /// Holds no members yet; anything added here lives in namespace CALREBEX._0, not CALREBEX.
    /// </summary>
    class Constants
    {
        #region Methods and Properties
        #endregion Methods and Properties
    }
}
