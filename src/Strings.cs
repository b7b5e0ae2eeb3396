namespace Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition
{
    /// <summary>
    /// Ids of the localized UI strings that the panels look up.
    /// </summary>
    internal static class Strings
    {
        public const int Bito_UI_600_Datatype = 600;
        public const int Bito_UI_601_Address = 601;
        public const int Bito_UI_602_Bitnumber = 602;
        public const int Bito_UI_603_Values = 603;
        public const int Bito_UI_606_Length = 606;
        public const int Bito_UI_608_RefNumber = 608;
        public const int Bito_UI_874_WarningDefaultValue = 874;
        public const int Bito_UI_875_WarningDefaultValue = 875;
    }
}
