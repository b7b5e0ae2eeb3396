/*
 * Builds the input panel for a TC-type S7 item, which needs only a data type, an address and a
 * number of values. InitializeComponent creates the captions, range labels, combo box and
 * default-value warning. The constructor then adds the two number boxes and the mapped data type
 * label. Length, reference number and bit number, offered by the BSEND panel, are exposed through
 * IS7Control as null, so callers must check each property before use.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition
{
	internal class ObjectType_S7_TC : UserControl, IS7Control
	{
		// GUI elements

		private NumberBox numberBoxAddress;
		private NumberBox numberBoxValues;
		private Label DefaultValueWarningLabel;
		private Label LabelQuantityRange;
		private Label LabelAddressrange;
		private Label LabelQuantity;
		private Label LabelAddress;
		private Label LabelDataType;
		private ComboBox ComboBoxDataType;
		private Label LabelMappedDataType;

		private Container components = null;


		// Construction
		public ObjectType_S7_TC()
		{
			// Creates the labels and the combo box. The constructor afterwards adds only the
			// controls that InitializeComponent does not create.
			InitializeComponent();

			numberBoxAddress = new NumberBox();
			numberBoxValues = new NumberBox();
			LabelMappedDataType = new Label();
			//
			// numberBoxAddress
			//
			numberBoxAddress.Location = new Point(122, 16);
			// No bounds are set on the address box, and LabelAddressrange gets no text in this
			// class.
			numberBoxAddress.Name = "numberBoxAddress";
			// Tab indexes 1 and 2 are lower than the combo box's 51. Tab therefore reaches Address
			// and Number of values before the data type, even though the combo box sits leftmost
			// at x 0.
			numberBoxAddress.TabIndex = 1;
			numberBoxAddress.Text = "";
			numberBoxAddress.AccessibleName = "ACC_NewItemDefinition_S7_TC_TextBox_NumberBoxAddress";
			//
			// numberBoxValues
			//
			numberBoxValues.Location = new Point(226, 16);
			numberBoxValues.Name = "numberBoxValues";
			numberBoxValues.TabIndex = 2;
			numberBoxValues.Text = "";
			// Number of values must be at least 1. No maximum is set, and LabelQuantityRange stays
			// empty here.
			numberBoxValues.MinimumValue = 1;
			numberBoxValues.AccessibleName = "ACC_NewItemDefinition_S7_TC_TextBox_NumberBoxValues";

			//
			// LabelMappedDataType
			//
			LabelMappedDataType.AccessibleName = "ACC_NewItemDefinition_S7_TC_Label_LabelMappedDataType";
			LabelMappedDataType.ImeMode = ImeMode.NoControl;
			LabelMappedDataType.Location = new Point(21, 55);
			LabelMappedDataType.Name = "LabelMappedDataType";
			LabelMappedDataType.Size = new System.Drawing.Size(76, 16);
			LabelMappedDataType.TabIndex = 28;
			LabelMappedDataType.TextAlign = ContentAlignment.TopCenter;


			Controls.Add(numberBoxAddress);
			Controls.Add(numberBoxValues);
			Controls.Add(LabelMappedDataType);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit Dispose call, not from a finalizer.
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
			DefaultValueWarningLabel = new System.Windows.Forms.Label();
			LabelQuantityRange = new System.Windows.Forms.Label();
			LabelAddressrange = new System.Windows.Forms.Label();
			LabelQuantity = new System.Windows.Forms.Label();
			LabelAddress = new System.Windows.Forms.Label();
			LabelDataType = new System.Windows.Forms.Label();
			ComboBoxDataType = new System.Windows.Forms.ComboBox();
			SuspendLayout();
			//
			// DefaultValueWarningLabel
			//
			DefaultValueWarningLabel.AccessibleName = "ACC_ObjectType_S7_TC_Label_DefaultValueWarningLabel";
			DefaultValueWarningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			DefaultValueWarningLabel.Location = new System.Drawing.Point(3, 94);
			DefaultValueWarningLabel.Name = "DefaultValueWarningLabel";
			DefaultValueWarningLabel.Size = new System.Drawing.Size(434, 27);
			DefaultValueWarningLabel.TabIndex = 50;
			DefaultValueWarningLabel.Text = "FR_Address Length couldn't be retrieved from server, using default value.";
			//
			// LabelQuantityRange
			//
			LabelQuantityRange.AccessibleName = "ACC_ObjectType_S7_TC_Label_LabelValuesrange";
			LabelQuantityRange.ImeMode = ImeMode.NoControl;
			LabelQuantityRange.Location = new Point(226, 40);
			LabelQuantityRange.Name = "LabelQuantityRange";
			LabelQuantityRange.Size = new System.Drawing.Size(100, 40);
			LabelQuantityRange.TabIndex = 55;
			LabelQuantityRange.TextAlign = ContentAlignment.TopCenter;
			//
			// LabelAddressrange
			//
			LabelAddressrange.AccessibleName = "ACC_ObjectType_S7_TC_Label_LabelAddressrange";
			LabelAddressrange.ImeMode = ImeMode.NoControl;
			LabelAddressrange.Location = new Point(122, 40);
			LabelAddressrange.Name = "LabelAddressrange";
			LabelAddressrange.Size = new System.Drawing.Size(100, 40);
			LabelAddressrange.TabIndex = 54;
			LabelAddressrange.TextAlign = ContentAlignment.TopCenter;
			//
			// LabelQuantity
			//
			LabelQuantity.AccessibleName = "ACC_ObjectType_S7_TC_Label_LabelDataType";
			LabelQuantity.ImeMode = ImeMode.NoControl;
			LabelQuantity.Location = new Point(226, 0);
			LabelQuantity.Name = "LabelQuantity";
			LabelQuantity.Size = new System.Drawing.Size(100, 16);
			LabelQuantity.TabIndex = 53;
			LabelQuantity.Text = "Number of values";
			//
			// LabelAddress
			//
			LabelAddress.AccessibleName = "ACC_ObjectType_S7_TC_Label_LabelAddress";
			LabelAddress.Location = new Point(122, 0);
			LabelAddress.Name = "LabelAddress";
			LabelAddress.Size = new System.Drawing.Size(100, 16);
			LabelAddress.TabIndex = 56;
			LabelAddress.Text = "Address";
			//
			// LabelDataType
			//
			LabelDataType.AccessibleName = "ACC_ObjectType_S7_TC_Label_LabelDataType";
			LabelDataType.ImeMode = ImeMode.NoControl;
			LabelDataType.Location = new Point(0, 0);
			LabelDataType.Name = "LabelDataType";
			LabelDataType.Size = new System.Drawing.Size(118, 16);
			LabelDataType.TabIndex = 52;
			LabelDataType.Text = "Datatype";
			//
			// ComboBoxDataType
			//
			ComboBoxDataType.AccessibleName = "ACC_ObjectType_S7_TC_ComboBox_ComboBoxDataType";
			ComboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			ComboBoxDataType.ItemHeight = 13;
			ComboBoxDataType.Location = new Point(0, 16);
			ComboBoxDataType.Name = "ComboBoxDataType";
			ComboBoxDataType.Size = new System.Drawing.Size(118, 21);
			ComboBoxDataType.TabIndex = 51;
			//
			// ObjectType_S7_TC
			//
			AccessibleName = "ACC_ObjectType_S7_TC_UserControl_ObjectType_S7_SCAN";
			Controls.Add(LabelQuantityRange);
			Controls.Add(LabelAddressrange);
			Controls.Add(LabelQuantity);
			Controls.Add(LabelAddress);
			Controls.Add(LabelDataType);
			Controls.Add(ComboBoxDataType);
			Controls.Add(DefaultValueWarningLabel);
			Name = "ObjectType_S7_TC";
			Size = new System.Drawing.Size(440, 121);
			ResumeLayout(false);
		}
		#endregion

		#region Implementation of IS7Control

		public ComboBox Datatype { get { return ComboBoxDataType; } }
		/// <summary>
		/// Length, RefNumber and Bitnumber, together with their range and bit number labels, return
		/// null because this panel has no such inputs. Code working through IS7Control must
		/// null-check them.
		/// </summary>
		public NumberBox Length { get { return null; } }
		public NumberBox RefNumber { get { return null; } }
		public NumberBox Address { get { return numberBoxAddress; } }
		public NumberBox Bitnumber { get { return null; } }
		public NumberBox Values { get { return numberBoxValues; } }
		public NumberBox Event { get { return null; } }
		public NumberBox Additional { get { return null; } }

		public Label BitnumberLabel { get { return null; } }
		public Label LengthRange { get { return null; } }
		public Label EventRange { get { return null; } }
		public Label AdditionalRange { get { return null; } }
		public Label AddressRange { get { return LabelAddressrange; } }
		public Label BitnumberRange { get { return null; } }
		public Label ValuesRange { get { return LabelQuantityRange; } }
		public Label RefNumberRange { get { return null; } }
		/// <summary>
		/// The Values properties map onto the quantity controls, so callers use the same names as
		/// on other panels.
		/// </summary>
		public Label ValuesLabel { get { return LabelQuantity; } }
		public Label MappedDataType { get { return LabelMappedDataType; } }
		public Label DefaultValueWarning { get { return DefaultValueWarningLabel; } }

		/// <summary>
		/// A caption is replaced only when its key exists; otherwise the designer's English text
		/// stays. A null uiStrings throws on the first TryGetValue.
		/// </summary>
		public void InitializeUIStrings(Dictionary<int, string> uiStrings)
		{
			string strOut;

			if (uiStrings.TryGetValue(Strings.Bito_UI_601_Address, out strOut)) LabelAddress.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_600_Datatype, out strOut)) LabelDataType.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_603_Values, out strOut)) LabelQuantity.Text = strOut;
			if (uiStrings.TryGetValue(Strings.Bito_UI_874_WarningDefaultValue, out strOut))
				DefaultValueWarningLabel.Text = strOut;
		}
		#endregion
	}
}
