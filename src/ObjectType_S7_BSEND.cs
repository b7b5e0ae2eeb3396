/*
 * Builds the input panel for a BSEND-type S7 item: a data type drop-down plus number boxes for
 * length, reference number, address, bit number and number of values. Each input has a caption
 * above it and a range label below it. InitializeComponent lays out the labels and the combo box.
 * The constructor then creates the number boxes and the mapped data type label, sets their bounds
 * and range texts, and adds them to the control. Other code reaches the inputs through the
 * IS7Control properties, and InitializeUIStrings swaps the default English captions for localized
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition
{
	/// <summary>
	/// Implementing IS7Control lets callers read and fill these inputs without knowing which object
	/// type panel is shown.
	/// </summary>
	internal class ObjectType_S7_BSEND : UserControl, IS7Control
	{
		// GUI elements
		private Label LabelRefNumberRange;
		private Label LabelRefNumber;

		private NumberBox numberBoxLength;
		private NumberBox numberBoxRefnumber;
		private NumberBox numberBoxAddress;
		private NumberBox numberBoxBitnumber;
		private NumberBox numberBoxValues;
		private Label LabelValuesrange;
		private Label LabelBitrange;
		private Label LabelAddressrange;
		private Label LabelValuenumber;
		private Label LabelBitnumber;
		private Label LabelAddress;
		private Label LabelDataType;
		private ComboBox ComboBoxDataType;
		private Label LabelLengthRange;
		private Label LabelLength;
		private Label LabelMappedDataType;
		private Label DefaultValueWarningLabel;

		private Container components = null;


		// Construction
		public ObjectType_S7_BSEND()
		{
			// This must run first because it creates LabelLengthRange and LabelRefNumberRange.
			// Their Text is set just below and would throw a NullReferenceException if they were
			// still null.
			InitializeComponent();

			numberBoxLength = new NumberBox();
			numberBoxRefnumber = new NumberBox();
			numberBoxAddress = new NumberBox();
			numberBoxBitnumber = new NumberBox();
			numberBoxValues = new NumberBox();
			LabelMappedDataType = new Label();
			// Range texts are three centred lines. The length range reads " 1 ", "to", " 65534 ",
			// which matches the MinimumValue and MaximumValue given to numberBoxLength below.
			LabelLengthRange.Text = " " + "1" + " " + Environment.NewLine + "to" + Environment.NewLine + " " + 65534 + " ";
			// uint.MaxValue prints as 4294967295, so the displayed reference number range covers
			// the whole unsigned 32-bit span, the same bounds numberBoxRefnumber receives.
			LabelRefNumberRange.Text = " " + "0" + " " + Environment.NewLine + "to" + Environment.NewLine + " " + uint.MaxValue + " ";

			//
			// numberBoxLength
			//
			numberBoxLength.Location = new Point(0, 16);
			numberBoxLength.Name = "numberBoxLength";
			// Tab indexes 0, 1, 3, 4 and 5 interleave with the combo box's 2. Tab therefore moves
			// left to right: Length, Ref. No., Datatype, Address, Bit Number, Number of values.
			numberBoxLength.TabIndex = 0;
			numberBoxLength.Text = "";
			numberBoxLength.MinimumValue = 1;
			numberBoxLength.MaximumValue = 65534;
			numberBoxLength.AccessibleName = "ACC_NewItemDefinition_S7_BSEND_TextBox_NumberBoxLength";
			//
			// numberBoxRefnumber
			//
			numberBoxRefnumber.Location = new Point(104, 16);
			numberBoxRefnumber.Name = "numberBoxRefnumber";
			numberBoxRefnumber.TabIndex = 1;
			numberBoxRefnumber.Text = "";
			numberBoxRefnumber.MinimumValue = 0;
			numberBoxRefnumber.MaximumValue = uint.MaxValue;
			numberBoxRefnumber.AccessibleName = "ACC_NewItemDefinition_S7_BSEND_TextBox_NumberBoxRefnumber";
			//
			// numberBoxAddress
			//
			numberBoxAddress.Location = new Point(330, 16);
			// No MinimumValue or MaximumValue is set on the address box, and LabelAddressrange
			// gets no text in this class.
			numberBoxAddress.Name = "numberBoxAddress";
			numberBoxAddress.TabIndex = 3;
			numberBoxAddress.Text = "";
			numberBoxAddress.AccessibleName = "ACC_NewItemDefinition_S7_BSEND_TextBox_NumberBoxAddress";
			//
			// numberBoxBitnumber
			//
			numberBoxBitnumber.Location = new Point(434, 16);
			numberBoxBitnumber.Name = "numberBoxBitnumber";
			numberBoxBitnumber.TabIndex = 4;
			numberBoxBitnumber.Text = "";
			// The bounds 0 through 7 are mirrored by the LabelBitrange text set just after.
			numberBoxBitnumber.MaximumValue = 7;
			numberBoxBitnumber.MinimumValue = 0;
			numberBoxBitnumber.AccessibleName = "ACC_NewItemDefinition_S7_BSEND_TextBox_NumberBoxBitnumber";
			LabelBitrange.Text = " " + "0" + " " + Environment.NewLine + "to" + Environment.NewLine + " " + "7" + " ";
			//
			// numberBoxValues
			//
			numberBoxValues.Location = new Point(538, 16);
			numberBoxValues.Name = "numberBoxValues";
			numberBoxValues.TabIndex = 5;
			numberBoxValues.Text = "";
			// Only a lower bound of 1 is set. No maximum is given, and LabelValuesrange receives
			// no text here.
			numberBoxValues.MinimumValue = 1;
			numberBoxValues.AccessibleName = "ACC_NewItemDefinition_S7_BSEND_TextBox_NumberBoxValues";

			//
			// LabelMappedDataType
			//
			LabelMappedDataType.AccessibleName = "ACC_NewItemDefinition_Label_LabelMappedDataType";
			LabelMappedDataType.ImeMode = ImeMode.NoControl;
			LabelMappedDataType.Location = new Point(229, 56);
			LabelMappedDataType.Name = "LabelMappedDataType";
			LabelMappedDataType.Size = new System.Drawing.Size(76, 16);
			LabelMappedDataType.TabIndex = 39;
			LabelMappedDataType.TextAlign = ContentAlignment.TopCenter;


			// These controls are created outside InitializeComponent, so they join Controls after
			// the designer-created labels and combo box.
			Controls.Add(numberBoxLength);
			Controls.Add(numberBoxRefnumber);
			Controls.Add(numberBoxAddress);
			Controls.Add(numberBoxBitnumber);
			Controls.Add(numberBoxValues);
			Controls.Add(LabelMappedDataType);
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose call, not from a finalizer.
			// base.Dispose then releases the control itself.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer Code
		/////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			LabelRefNumberRange = new System.Windows.Forms.Label();
			LabelRefNumber = new System.Windows.Forms.Label();
			LabelValuesrange = new System.Windows.Forms.Label();
			LabelBitrange = new System.Windows.Forms.Label();
			LabelAddressrange = new System.Windows.Forms.Label();
			LabelValuenumber = new System.Windows.Forms.Label();
			LabelBitnumber = new System.Windows.Forms.Label();
			LabelAddress = new System.Windows.Forms.Label();
			LabelDataType = new System.Windows.Forms.Label();
			ComboBoxDataType = new System.Windows.Forms.ComboBox();
			LabelLengthRange = new System.Windows.Forms.Label();
			LabelLength = new System.Windows.Forms.Label();
			DefaultValueWarningLabel = new System.Windows.Forms.Label();
			SuspendLayout();
			//
			// LabelRefNumberRange
			//
			LabelRefNumberRange.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelRefNumberRange";
			LabelRefNumberRange.ImeMode = ImeMode.NoControl;
			LabelRefNumberRange.Location = new Point(104, 40);
			LabelRefNumberRange.Name = "LabelRefNumberRange";
			LabelRefNumberRange.Size = new System.Drawing.Size(100, 41);
			LabelRefNumberRange.TabIndex = 35;
			LabelRefNumberRange.TextAlign = ContentAlignment.TopCenter;
			//
			// LabelRefNumber
			//
			LabelRefNumber.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelRefNumber";
			LabelRefNumber.ImeMode = ImeMode.NoControl;
			LabelRefNumber.Location = new Point(104, 0);
			LabelRefNumber.Name = "LabelRefNumber";
			LabelRefNumber.Size = new System.Drawing.Size(100, 16);
			LabelRefNumber.TabIndex = 34;
			LabelRefNumber.Text = "Ref. No.";
			//
			// LabelValuesrange
			//
			LabelValuesrange.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelValuesrange";
			LabelValuesrange.ImeMode = ImeMode.NoControl;
			LabelValuesrange.Location = new Point(536, 40);
			LabelValuesrange.Name = "LabelValuesrange";
			LabelValuesrange.Size = new System.Drawing.Size(96, 41);
			LabelValuesrange.TabIndex = 33;
			LabelValuesrange.TextAlign = ContentAlignment.TopCenter;
			//
			// LabelBitrange
			//
			LabelBitrange.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelBitrange";
			LabelBitrange.ImeMode = ImeMode.NoControl;
			LabelBitrange.Location = new Point(432, 40);
			LabelBitrange.Name = "LabelBitrange";
			LabelBitrange.Size = new System.Drawing.Size(96, 41);
			LabelBitrange.TabIndex = 32;
			LabelBitrange.TextAlign = ContentAlignment.TopCenter;
			//
			// LabelAddressrange
			//
			LabelAddressrange.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelAddressrange";
			LabelAddressrange.ImeMode = ImeMode.NoControl;
			LabelAddressrange.Location = new Point(328, 40);
			LabelAddressrange.Name = "LabelAddressrange";
			LabelAddressrange.Size = new System.Drawing.Size(96, 41);
			LabelAddressrange.TabIndex = 31;
			LabelAddressrange.TextAlign = ContentAlignment.TopCenter;
			//
			// LabelValuenumber
			//
			LabelValuenumber.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelValuenumber";
			LabelValuenumber.ImeMode = ImeMode.NoControl;
			LabelValuenumber.Location = new Point(538, 0);
			LabelValuenumber.Name = "LabelValuenumber";
			LabelValuenumber.Size = new System.Drawing.Size(100, 16);
			LabelValuenumber.TabIndex = 30;
			LabelValuenumber.Text = "Number of values";
			//
			// LabelBitnumber
			//
			LabelBitnumber.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelBitnumber";
			LabelBitnumber.ImeMode = ImeMode.NoControl;
			LabelBitnumber.Location = new Point(434, 0);
			LabelBitnumber.Name = "LabelBitnumber";
			LabelBitnumber.Size = new System.Drawing.Size(100, 16);
			LabelBitnumber.TabIndex = 29;
			LabelBitnumber.Text = "Bit Number";
			//
			// LabelAddress
			//
			LabelAddress.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelAddress";
			LabelAddress.Location = new Point(330, 0);
			LabelAddress.Name = "LabelAddress";
			LabelAddress.Size = new System.Drawing.Size(100, 16);
			LabelAddress.TabIndex = 38;
			LabelAddress.Text = "Address";
			//
			// LabelDataType
			//
			LabelDataType.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelDataType";
			LabelDataType.ImeMode = ImeMode.NoControl;
			LabelDataType.Location = new Point(208, 0);
			LabelDataType.Name = "LabelDataType";
			LabelDataType.Size = new System.Drawing.Size(118, 16);
			LabelDataType.TabIndex = 27;
			LabelDataType.Text = "Datatype";
			//
			// ComboBoxDataType
			//
			ComboBoxDataType.AccessibleName = "ACC_ObjectType_S7_BSEND_ComboBox_ComboBoxDataType";
			ComboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ComboBoxDataType.ItemHeight = 13;
			ComboBoxDataType.Location = new Point(208, 16);
			ComboBoxDataType.Name = "ComboBoxDataType";
			ComboBoxDataType.Size = new System.Drawing.Size(118, 21);
			ComboBoxDataType.TabIndex = 2;
			//
			// LabelLengthRange
			//
			LabelLengthRange.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelLengthRange";
			LabelLengthRange.ImeMode = ImeMode.NoControl;
			LabelLengthRange.Location = new Point(0, 40);
			LabelLengthRange.Name = "LabelLengthRange";
			LabelLengthRange.Size = new System.Drawing.Size(100, 41);
			LabelLengthRange.TabIndex = 37;
			LabelLengthRange.TextAlign = ContentAlignment.TopCenter;
			//
			// LabelLength
			//
			LabelLength.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_LabelLength";
			LabelLength.ImeMode = ImeMode.NoControl;
			LabelLength.Location = new Point(0, 0);
			LabelLength.Name = "LabelLength";
			LabelLength.Size = new System.Drawing.Size(100, 16);
			LabelLength.TabIndex = 36;
			LabelLength.Text = "Length";
			//
			// DefaultValueWarningLabel
			//
			DefaultValueWarningLabel.AccessibleName = "ACC_ObjectType_S7_BSEND_Label_DefaultValueWarningLabel";
			DefaultValueWarningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			DefaultValueWarningLabel.Location = new System.Drawing.Point(3, 105);
			DefaultValueWarningLabel.Name = "DefaultValueWarningLabel";
			DefaultValueWarningLabel.Size = new System.Drawing.Size(632, 27);
			DefaultValueWarningLabel.TabIndex = 39;
			DefaultValueWarningLabel.Text = "FR_Address Length couldn't be retrieved from server, using default value.";
			//
			// ObjectType_S7_BSEND
			//
			AccessibleName = "ACC_ObjectType_S7_BSEND_Label_ObjectType_S7_BSEND";
			Controls.Add(DefaultValueWarningLabel);
			Controls.Add(LabelLengthRange);
			Controls.Add(LabelLength);
			Controls.Add(LabelRefNumberRange);
			Controls.Add(LabelRefNumber);
			Controls.Add(LabelValuesrange);
			Controls.Add(LabelBitrange);
			Controls.Add(LabelAddressrange);
			Controls.Add(LabelValuenumber);
			Controls.Add(LabelBitnumber);
			Controls.Add(LabelAddress);
			Controls.Add(LabelDataType);
			Controls.Add(ComboBoxDataType);
			Name = "ObjectType_S7_BSEND";
			Size = new System.Drawing.Size(638, 134);
			ResumeLayout(false);

		}
		#endregion

		#region Implementation of IS7Control

		public ComboBox Datatype { get { return ComboBoxDataType; } }
		public NumberBox RefNumber { get { return numberBoxRefnumber; } }
		public NumberBox Address { get { return numberBoxAddress; } }
		public NumberBox Bitnumber { get { return numberBoxBitnumber; } }
		public NumberBox Values { get { return numberBoxValues; } }
		public NumberBox Length { get { return numberBoxLength; } }
		/// <summary>
		/// Event, Additional and their range labels are not IS7Control members. This panel has no
		/// such inputs, so they return null.
		/// </summary>
		public NumberBox Event { get { return null; } }
		public NumberBox Additional { get { return null; } }

		public Label BitnumberLabel { get { return LabelBitnumber; } }
		public Label LengthRange { get { return LabelLengthRange; } }
		public Label EventRange { get { return null; } }
		public Label AdditionalRange { get { return null; } }
		public Label AddressRange { get { return LabelAddressrange; } }
		public Label BitnumberRange { get { return LabelBitrange; } }
		public Label ValuesRange { get { return LabelValuesrange; } }
		public Label RefNumberRange { get { return LabelRefNumberRange; } }
		public Label ValuesLabel { get { return LabelValuenumber; } }
		public Label MappedDataType { get { return LabelMappedDataType; } }
		public Label DefaultValueWarning { get { return DefaultValueWarningLabel; } }

		/// <summary>
		/// A caption is replaced only when its key is present in uiStrings; a missing key keeps the
		/// default English text from InitializeComponent. Range labels and combo box items are not
		/// touched, and a null dictionary throws on the first lookup.
		/// </summary>
		public void InitializeUIStrings(Dictionary<int, string> uiStrings)
		{
			string strOut;

			if (uiStrings.TryGetValue(Strings.Bito_UI_600_Datatype, out strOut)) LabelDataType.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_601_Address, out strOut)) LabelAddress.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_602_Bitnumber, out strOut)) LabelBitnumber.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_603_Values, out strOut)) LabelValuenumber.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_608_RefNumber, out strOut)) LabelRefNumber.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_606_Length, out strOut)) LabelLength.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_875_WarningDefaultValue, out strOut))
				DefaultValueWarningLabel.Text = strOut;
		}
		#endregion
	}
}
