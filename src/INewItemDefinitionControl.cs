using System.Collections.Generic;

namespace OPCScout.DataModel.NewItemDefinition
{
    /// <summary>
    /// Raised when the entered item is complete and Address can be read.
    /// </summary>
    public delegate void SettingsValidEventHandler();

    /// <summary>
    /// Raised when the entered item is incomplete; State names the step that is missing.
    /// </summary>
    public delegate void SettingsInvalidEventHandler();

    /// <summary>
    /// The host's contract with a panel that defines a new item step by step.
    /// </summary>
    public interface INewItemDefinitionControl
    {
        void Initialize(string connectionBasePath, Dictionary<string, object> properties, Dictionary<int, string> uiStrings);
        void InitializeUIStrings(Dictionary<int, string> uiStrings);
        string Address { get; }
        string ConnectionBasePath { get; }
        int ObjectType { get; }
        string State { get; }
        event SettingsValidEventHandler SettingsValid;
        event SettingsInvalidEventHandler SettingsInvalid;
        void AliasAdded();
    }

    /// <summary>
    /// The steps of an item definition, as reported by State.
    /// </summary>
    public static class Status
    {
        public const string SelectDataType = "SelectDataType";
        public const string SelectRefNo = "SelectRefNo";
        public const string SelectLength = "SelectLength";
        public const string SelectAddress = "SelectAddress";
        public const string NotEnoughSpaceForSelectedDataType = "NotEnoughSpaceForSelectedDataType";
        public const string SelectBit = "SelectBit";
        public const string SelectStringLength = "SelectStringLength";
        public const string SelectArrayLength = "SelectArrayLength";
        public const string ItemReady = "ItemReady";
    }
}
