namespace LORVINOR.OSDepend
{
    /// <summary>
    /// Platform keyboard control.
    /// </summary>
    public interface IKeyboardHelperService
    {
        void ForceHideKeyboard();
    }
}
