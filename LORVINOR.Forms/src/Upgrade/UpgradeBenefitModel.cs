namespace LORVINOR.Forms.Upgrade
{
    /// <summary>
    /// One benefit of Membership Plus: its icon and its text.
    /// </summary>
    public class UpgradeBenefitModel
    {
        public UpgradeBenefitModel(string icon, string text)
        {
            Icon = icon;
            Text = text;
        }

        public string Icon { get; }

        public string Text { get; }
    }
}
