namespace DiskAnalyzerPro
{
    /// <summary>
    /// The licence state of this copy, as the licence engine reported it at start
    /// (Program.LoadRegistrationDetails). "Licensed" means IsRegistered and not IsExpired.
    /// </summary>
    public class cRegDetailsInfo
    {
        public bool IsRegistered;

        public bool IsExpired;

        public string Key = string.Empty;

        public int DaysLeft;

        public cEnums.ACTIVATION_STATUS App_Activation_Status;

        public int TrialCleanItemCount;
    }
}
