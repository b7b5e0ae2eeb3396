using System.Collections.Generic;
using System.Windows.Forms;

namespace Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition
{
    /// <summary>
    /// Provides a interface where all item elements of an S7 OPC item are mandatory.
    /// </summary>
    internal interface IS7Control
    {
        /// <summary>
        /// Gets the data type (of type <see cref="ComboBox"/>).
        /// </summary>
        ComboBox Datatype { get; }
        /// <summary>
        /// Gets the item length (of type <see cref="NumberBox"/>).
        /// </summary>
        NumberBox Length { get; }
        /// <summary>
        /// Gets the item reference number (of type <see cref="NumberBox"/>).
        /// </summary>
        NumberBox RefNumber { get; }
        /// <summary>
        /// Gets the item address (of type <see cref="NumberBox"/>).
        /// </summary>
        NumberBox Address { get; }
        /// <summary>
        /// Gets the item bit number (of type <see cref="NumberBox"/>).
        /// </summary>
        NumberBox Bitnumber { get; }
        /// <summary>
        /// Gets the amount (number) of values of an array (of type <see cref="NumberBox"/>).
        /// </summary>
        NumberBox Values { get; }
        /// <summary>
        /// Gets the length range label; implementations with no length field return null here.
        /// </summary>
        Label LengthRange { get; }
        /// <summary>
        /// Gets the item reference number range label (of type <see cref="Label"/>).
        /// </summary>
        Label RefNumberRange { get; }
        /// <summary>
        /// Gets the item address range label (of type <see cref="Label"/>).
        /// </summary>
        Label AddressRange { get; }
        /// <summary>
        /// Gets the item bit number label (of type <see cref="Label"/>).
        /// </summary>
        Label BitnumberLabel { get; }
        /// <summary>
        /// Gets the bit number range label, or null where the type has no bit number.
        /// </summary>
        Label BitnumberRange { get; }
        /// <summary>
        /// Gets the label showing the allowed range for the number of values.
        /// </summary>
        Label ValuesRange { get; }
        /// <summary>
        /// Gets the label for amount (number) of values (of type <see cref="Label"/>).
        /// </summary>
        Label ValuesLabel { get; }
        /// <summary>
        /// Gets the individual data type label (of type <see cref="Label"/>)
        /// </summary>
        Label MappedDataType { get; }
        /// <summary>
        /// Gets the individual warning label (of type <see cref="Label"/>)
        /// </summary>
        Label DefaultValueWarning { get; }

		/// <summary>
		/// Sets captions from localized strings keyed by string id; a key that is absent leaves the
		/// current caption unchanged.
		/// </summary>
		void InitializeUIStrings(Dictionary<int, string> uiStrings);
    }
}
