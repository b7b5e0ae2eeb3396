/*
 * Digit-only text boxes keep a long value within a minimum and an optional maximum, and two user
 * controls lay such boxes out with labels and a data-type drop-down. NumberBox checks each key
 * press by building the text the key would produce and rejecting it when it falls outside the
 * range. It checks again in its text-changed handler, which also refreshes CurrentValue. Each user
 * control first builds its designer labels and combo box in InitializeComponent, then creates its
 * NumberBoxes, sets their ranges and adds them. Callers reach the parts through the IS7Control
 * properties, which return null for parts a control lacks, and can replace label texts through
 * InitializeUIStrings.
 */
using System;
using System.Windows.Forms;

namespace Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition
{
    /// <summary>
    /// Accepts only digit keys and backspace, so no minus sign or decimal point can be typed.
    /// CurrentValue is kept in step by both the KeyPress and TextChanged handlers that Init
    /// attaches.
    /// </summary>
    internal class NumberBox : TextBox
    {
        /// <summary>
        /// Inclusive lower bound; it starts at 0, so until it is set, negative values count as out
        /// of range.
        /// </summary>
        private long m_MinimumValue;
        /// <summary>
        /// Written only by the two event handlers; the bound setters never assign it directly.
        /// </summary>
        private long m_CurrentValue;
        /// <summary>
        /// Gets or sets the maximum value allowed for CurrentValue.
        /// CurrentValue can never be greater than this value.
        /// </summary>
        public long MaximumValue
        {
            get { return m_MaximumValue; }
            set
            {
                m_MaximumValue = value;
                // Compares against the stored CurrentValue, not a fresh parse of Text. Setting -1
                // (no maximum) while CurrentValue is 0 or more also clears the text, since for
                // example 0 > -1.
                if (CurrentValue > m_MaximumValue)
                {
                    // Clearing rather than clamping: the change raises TextChanged, where the
                    // empty string fails to parse and 0 becomes the candidate value.
                    Text = "";
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum value allowed for CurrentValue.
        /// CurrentValue can never be less than this value.
        /// </summary>
        public long MinimumValue
        {
            get { return m_MinimumValue; }
            set
            {
                m_MinimumValue = value;
                // For example, raising the minimum to 1 while CurrentValue is 0 clears the text.
                if (CurrentValue < m_MinimumValue)
                {
                    Text = "";
                }
            }
        }
        /// <summary>
        /// Gets the current value in the textbox.
        /// </summary>
        public long CurrentValue
        {
            get { return m_CurrentValue; }
        }
        /// <summary>
        /// -1 means no maximum has been set. While it stays -1, the digit-key check in
        /// NumberBox_KeyPress is skipped entirely, and no other check applies a maximum.
        /// </summary>
        private long m_MaximumValue = -1;
        public NumberBox(long maximumValue)
        {
            // Assigns the field directly and bypasses the MaximumValue setter, so the current text
            // is not checked against it here.
            m_MaximumValue = maximumValue;
            Init();
        }
        public NumberBox()
        {
            // Leaves the maximum at -1, so only the minimum is enforced.
            Init();
        }
        /// <summary>
        /// Calling this a second time would attach each handler again, so every event would run its
        /// handler twice.
        /// </summary>
        public void Init()
        {
            KeyPress += NumberBox_KeyPress;
            TextChanged += NumberBox_TextChanged;
        }

        /// <summary>
        /// Rechecks the whole text after any change, including changes made in code. A failed parse
        /// leaves i at 0, so empty text counts as 0, and a maximum of -1 is treated as
        /// long.MaxValue. A value in range becomes CurrentValue.
        /// </summary>
        void NumberBox_TextChanged(object sender, EventArgs e)
        {
            long i;
            long.TryParse(Text, out i);
            if (IsNumberInRange(i, MinimumValue, MaximumValue == -1 ? long.MaxValue : MaximumValue))
            {
                m_CurrentValue = i;
                return;
            }
            // Out-of-range text is otherwise left in place and CurrentValue keeps its previous
            // value. Only when minimum equals maximum is the single allowed value written back.
            // Example: min = max = 5 and text "" gives 0, which is out of range, so the text
            // becomes "5". That raises this handler again, and 5 now passes.
            if (MinimumValue == MaximumValue)
            {
                Text = MinimumValue.ToString();
                m_CurrentValue = MinimumValue;
            }
        }


        /// <summary>
        /// Setting Handled to true stops the character from reaching the text. Each branch
        /// therefore predicts the text the key would leave and refuses the key when that value is
        /// out of range.
        /// </summary>
        void NumberBox_KeyPress(object sender, KeyPressEventArgs kpe)
        {
            // Allow deletion keys, but not number keys outside min/max and reject all others
            int key = kpe.KeyChar;
            if (key == 8)  //8 is backspace, the only special character we need to worry about
            {
                // do not allow the minimum value to be backslashed
                if (Text.Length > 1)
                {
                    // Holds the text as it would be after the deletion: the selected span when
                    // there is one, otherwise the character left of the caret.
                    String result;
                    if (SelectionLength > 0)
                    {
                        result = Text.Remove(SelectionStart, SelectionLength);
                    }
                    else
                    {
                        if (SelectionStart > 0)
                        {
                            result = Text.Remove(SelectionStart - 1, 1);
                        }
                        else
                        {
                            // With the caret at the start and nothing selected, backspace would
                            // delete nothing, so the key is swallowed.
                            kpe.Handled = true;
                            return;
                        }
                    }

                    long l;
                    // Example: Text "12" with the caret at the end gives "1", which becomes
                    // CurrentValue if 1 is in range. A result that fails to parse is refused, such
                    // as the empty string left by deleting a selection of the whole text.
                    if (!long.TryParse(result, out l))
                    {
                        kpe.Handled = true;
                    }
                    else if (m_MaximumValue != -1 && l > m_MaximumValue)
                    {
                        kpe.Handled = true;
                    }
                    else if (l < m_MinimumValue)
                    {
                        kpe.Handled = true;
                    }
                    else
                    {
                        m_CurrentValue = l;
                    }
                }
                else
                {
                    // One character left: deleting it empties the box. That is refused when
                    // minimum equals maximum, so the fixed value stays; otherwise CurrentValue is
                    // set to 0 to match the empty text.
                    if (m_MaximumValue == m_MinimumValue)
                        kpe.Handled = true;
                    else
                        m_CurrentValue = 0;
                }
            }
            else if (!IsNumberInRange(key, Convert.ToInt64('0'), Convert.ToInt64('9')))
            {
                // Compares character codes with those of '0' and '9', so letters, signs, the
                // decimal point and every control key other than backspace are swallowed.
                kpe.Handled = true;
            }
            else if (MaximumValue != -1)
            {
                // Builds the text as it would look after typing, with the selection replaced by
                // the digit at SelectionStart. Example: Text "5", caret at the end, maximum 7, key
                // '3' gives "53", which is above 7, so the key is refused.
                String result = Text.Remove(SelectionStart, SelectionLength);
                result = result.Insert(SelectionStart, kpe.KeyChar.ToString());
                var l = long.Parse(result);
                if (l > m_MaximumValue)
                {
                    kpe.Handled = true;
                }
                else if (l < m_MinimumValue)
                {
                    // Also refuses keys that leave a value below the minimum. For example, with
                    // minimum 1 and an empty box, a first '0' is refused.
                    kpe.Handled = true;
                }
                else
                {
                    m_CurrentValue = l;
                }
            }
        }
        /// <summary>
        /// Determines whether a number is within a given range (inclusive)
        /// </summary>
        /// <param name="val">Value to check</param>
        /// <param name="min">Minimum value allowed</param>
        /// <param name="max">Maximum value allowed</param>
        /// <returns>true if val is in the range specified, false otherwise.</returns>
        private static bool IsNumberInRange(long val, long min, long max)
        {
            return val >= min && val <= max;
        }
    }

    /// <summary>
    /// Lays out a data-type combo plus address, bit-number and value-count boxes with their labels.
    /// It has no reference-number box. Designer labels come from InitializeComponent, while the
    /// NumberBoxes and the mapped-type label are created in the constructor.
    /// </summary>
    internal class ObjectType_S7 : UserControl, IS7Control
    {
        private readonly NumberBox numberBoxAddress;
        private readonly NumberBox numberBoxBitnumber;
        private readonly NumberBox numberBoxValues;
        private Label LabelValuesrange;
        private Label LabelBitrange;
        private Label LabelAddressrange;
        private Label LabelValuenumber;
        private Label LabelBitnumber;
        private Label LabelAddress;
        private Label LabelDataType;
        private ComboBox ComboBoxDataType;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent. No text is set here, so
        /// it starts empty until a caller fills it through MappedDataType.
        /// </summary>
        private readonly Label LabelMappedDataType;
        private Label DefaultValueWarningLabel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public ObjectType_S7()
        {
            // Must run first: the constructor writes LabelBitrange.Text below, and that label
            // exists only after InitializeComponent has created it.
            InitializeComponent();

            numberBoxAddress = new NumberBox();
            numberBoxBitnumber = new NumberBox();
            numberBoxValues = new NumberBox();
            LabelMappedDataType = new Label();
            #region TextBoxAndLabelPropertys
            // 
            // numberBoxAddress
            // 
            numberBoxAddress.Location = new System.Drawing.Point(122, 16);
            numberBoxAddress.Name = "numberBoxAddress";
            numberBoxAddress.TabIndex = 5;
            // Setting Text raises TextChanged; the empty text parses as 0, which the default range
            // of 0 with no maximum accepts.
            numberBoxAddress.Text = "";
            numberBoxAddress.AccessibleName = "ACC_NewItemDefinition_S7_TextBox_NumberBoxAddress";
            // 
            // numberBoxBitnumber
            // 
            numberBoxBitnumber.Location = new System.Drawing.Point(226, 16);
            numberBoxBitnumber.Name = "numberBoxBitnumber";
            numberBoxBitnumber.TabIndex = 6;
            numberBoxBitnumber.Text = "";
            // Limits the bit number to 0 through 7. The range label set two lines down shows the
            // same bounds on three text lines.
            numberBoxBitnumber.MaximumValue = 7;
            numberBoxBitnumber.AccessibleName = "ACC_NewItemDefinition_S7_TextBox_NumberBoxBitnumber";
            LabelBitrange.Text = " 0 " + Environment.NewLine + "to" + Environment.NewLine + " 7 ";
            // 
            // numberBoxValues
            // 
            numberBoxValues.Location = new System.Drawing.Point(330, 16);
            numberBoxValues.Name = "numberBoxValues";
            numberBoxValues.TabIndex = 7;
            numberBoxValues.Text = "";
            // Set after the empty text. With no maximum, the key filter lets every digit through,
            // so only TextChanged enforces this minimum; for example, a typed "0" is left in the
            // box while CurrentValue keeps its previous value.
            numberBoxValues.MinimumValue = 1;
            numberBoxValues.AccessibleName = "ACC_NewItemDefinition_S7_TextBox_NumberBoxValues";
            // 
            // LabelMappedDataType
            // 
            LabelMappedDataType.AccessibleName = "ACC_NewItemDefinition_Label_LabelMappedDataType";
            LabelMappedDataType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelMappedDataType.Location = new System.Drawing.Point(21, 55);
            LabelMappedDataType.Name = "LabelMappedDataType";
            LabelMappedDataType.Size = new System.Drawing.Size(76, 16);
            LabelMappedDataType.TabIndex = 28;
            LabelMappedDataType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            #endregion

            // Added after the designer controls, so these four come later in the Controls
            // collection.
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
            // Designer pattern: the container is released only on an explicit Dispose call, not
            // during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            LabelValuesrange = new Label();
            LabelBitrange = new Label();
            LabelAddressrange = new Label();
            LabelValuenumber = new Label();
            LabelBitnumber = new Label();
            LabelAddress = new Label();
            LabelDataType = new Label();
            ComboBoxDataType = new ComboBox();
            DefaultValueWarningLabel = new Label();
            SuspendLayout();
            // 
            // LabelValuesrange
            // 
            LabelValuesrange.AccessibleName = "ACC_ObjectType_S7_Label_LabelValuesrange";
            LabelValuesrange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelValuesrange.Location = new System.Drawing.Point(330, 40);
            LabelValuesrange.Name = "LabelValuesrange";
            LabelValuesrange.Size = new System.Drawing.Size(96, 40);
            LabelValuesrange.TabIndex = 15;
            LabelValuesrange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelBitrange
            // 
            LabelBitrange.AccessibleName = "ACC_ObjectType_S7_Label_LabelBitnumber";
            LabelBitrange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelBitrange.Location = new System.Drawing.Point(226, 40);
            LabelBitrange.Name = "LabelBitrange";
            LabelBitrange.Size = new System.Drawing.Size(96, 40);
            LabelBitrange.TabIndex = 14;
            LabelBitrange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelAddressrange
            // 
            LabelAddressrange.AccessibleName = "ACC_ObjectType_S7_Label_LabelAddressrange";
            LabelAddressrange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelAddressrange.Location = new System.Drawing.Point(122, 40);
            LabelAddressrange.Name = "LabelAddressrange";
            LabelAddressrange.Size = new System.Drawing.Size(96, 40);
            LabelAddressrange.TabIndex = 13;
            LabelAddressrange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelValuenumber
            // 
            LabelValuenumber.AccessibleName = "ACC_ObjectType_S7_Label_LabelValueNumber";
            LabelValuenumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelValuenumber.Location = new System.Drawing.Point(330, 0);
            LabelValuenumber.Name = "LabelValuenumber";
            LabelValuenumber.Size = new System.Drawing.Size(100, 16);
            LabelValuenumber.TabIndex = 12;
            LabelValuenumber.Text = "Number of values";
            // 
            // LabelBitnumber
            // 
            LabelBitnumber.AccessibleName = "ACC_ObjectType_S7_Label_LabelBitnumber";
            LabelBitnumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelBitnumber.Location = new System.Drawing.Point(226, 0);
            LabelBitnumber.Name = "LabelBitnumber";
            LabelBitnumber.Size = new System.Drawing.Size(100, 16);
            LabelBitnumber.TabIndex = 11;
            LabelBitnumber.Text = "Bit Number";
            // 
            // LabelAddress
            // 
            LabelAddress.AccessibleName = "ACC_ObjectType_S7_Label_LabelAddress";
            LabelAddress.Location = new System.Drawing.Point(122, 0);
            LabelAddress.Name = "LabelAddress";
            LabelAddress.Size = new System.Drawing.Size(100, 16);
            LabelAddress.TabIndex = 16;
            LabelAddress.Text = "Address";
            // 
            // LabelDataType
            // 
            LabelDataType.AccessibleName = "ACC_ObjectType_S7_Label_LabelDataType";
            LabelDataType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelDataType.Location = new System.Drawing.Point(0, 0);
            LabelDataType.Name = "LabelDataType";
            LabelDataType.Size = new System.Drawing.Size(118, 16);
            LabelDataType.TabIndex = 9;
            LabelDataType.Text = "Datatype";
            // 
            // ComboBoxDataType
            // 
            ComboBoxDataType.AccessibleName = "ACC_ObjectType_S7_ComboBox_ComboBoxDataType";
            ComboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComboBoxDataType.ItemHeight = 13;
            ComboBoxDataType.Location = new System.Drawing.Point(0, 16);
            ComboBoxDataType.Name = "ComboBoxDataType";
            ComboBoxDataType.Size = new System.Drawing.Size(118, 21);
            ComboBoxDataType.TabIndex = 8;
            // 
            // DefaultValueWarningLabel
            // 
            DefaultValueWarningLabel.AccessibleName = "ACC_ObjectType_S7_Label_DefaultValueWarningLabel";
            DefaultValueWarningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DefaultValueWarningLabel.Location = new System.Drawing.Point(3, 94);
            DefaultValueWarningLabel.Name = "DefaultValueWarningLabel";
            DefaultValueWarningLabel.Size = new System.Drawing.Size(434, 27);
            DefaultValueWarningLabel.TabIndex = 30;
            DefaultValueWarningLabel.Text = "FR_Address Length couldn\'t be retrieved from server, using default value.";
            // 
            // ObjectType_S7
            // 
            AccessibleName = "ACC_ObjectType_S7_UserControl_ObjectType_S7";
            Controls.Add(DefaultValueWarningLabel);
            Controls.Add(LabelValuesrange);
            Controls.Add(LabelBitrange);
            Controls.Add(LabelAddressrange);
            Controls.Add(LabelValuenumber);
            Controls.Add(LabelBitnumber);
            Controls.Add(LabelAddress);
            Controls.Add(LabelDataType);
            Controls.Add(ComboBoxDataType);
            Name = "ObjectType_S7";
            Size = new System.Drawing.Size(440, 121);
            ResumeLayout(false);

        }
        #endregion

        #region IS7Control Member

        public ComboBox Datatype
        {
            get { return ComboBoxDataType; }
        }

        public NumberBox RefNumber
        {
            // Returns null because this layout has no reference-number box. Length, Event and
            // Additional and their range labels return null for the same reason.
            get { return null; }
        }

        public NumberBox Address
        {
            get { return numberBoxAddress; }
        }

        public NumberBox Bitnumber
        {
            get { return numberBoxBitnumber; }
        }

        public NumberBox Values
        {
            get { return numberBoxValues; }
        }

        public NumberBox Length
        {
            get { return null; }
        }

        public NumberBox Event
        {
            get { return null; }
        }

        public NumberBox Additional
        {
            get { return null; }
        }

        public Label LengthRange
        {
            get { return null; }
        }

        public Label EventRange
        {
            get { return null; }
        }

        public Label AdditionalRange
        {
            get { return null; }
        }

        public Label AddressRange
        {
            get { return LabelAddressrange; }
        }

        public Label BitnumberLabel
        {
            get { return LabelBitnumber; }
        }

        public Label BitnumberRange
        {
            get { return LabelBitrange; }
        }

        public Label ValuesRange
        {
            get { return LabelValuesrange; }
        }

        public Label RefNumberRange
        {
            get { return null; }
        }

        public Label ValuesLabel
        {
            get { return LabelValuenumber; }
        }

        public Label MappedDataType
        {
            get { return LabelMappedDataType; }
        }


        public Label DefaultValueWarning
        {
            get { return DefaultValueWarningLabel; }
        }
        /// <summary>
        /// uiStrings must not be null, since TryGetValue is called on it directly. A label whose
        /// key is missing keeps its designer text, such as "Datatype" or "Address".
        /// </summary>
        public void InitializeUIStrings(System.Collections.Generic.Dictionary<int, string> uiStrings)
        {
            string rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_600_Datatype, out rvalue))
                LabelDataType.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_601_Address, out rvalue))
                LabelAddress.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_602_Bitnumber, out rvalue))
                LabelBitnumber.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_603_Values, out rvalue))
                LabelValuenumber.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_874_WarningDefaultValue, out rvalue))
                DefaultValueWarningLabel.Text = rvalue;
        }
        #endregion
    }
    /// <summary>
    /// Same fields as ObjectType_S7 plus a reference-number box and its labels in the first column,
    /// which moves the other fields one column right. RefNumber and RefNumberRange therefore return
    /// real controls here.
    /// </summary>
    internal class ObjectType_S7_BRCV : UserControl, IS7Control
    {
        private readonly NumberBox numberBoxRefnumber;
        private readonly NumberBox numberBoxAddress;
        private readonly NumberBox numberBoxBitnumber;
        private readonly NumberBox numberBoxValues;
        private Label LabelValuesrange;
        private Label LabelBitrange;
        private Label LabelAddressrange;
        private Label LabelValuenumber;
        private Label LabelBitnumber;
        private Label LabelAddress;
        private Label LabelDataType;
        private ComboBox ComboBoxDataType;
        private Label LabelRefNumber;
        private Label LabelRefNumberRange;
        private readonly Label LabelMappedDataType;
        private Label DefaultValueWarningLabel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public ObjectType_S7_BRCV()
        {
            InitializeComponent();

            numberBoxRefnumber = new NumberBox();
            numberBoxAddress = new NumberBox();
            numberBoxBitnumber = new NumberBox();
            numberBoxValues = new NumberBox();
            LabelMappedDataType = new Label();
            #region TextBoxAndLabelPropertys
            // The range text is built from uint.MaxValue so it matches the maximum set on the box
            // below. The label comes from InitializeComponent, which must therefore run first.
            LabelRefNumberRange.Text = " 0 " + Environment.NewLine + "to" + Environment.NewLine + " " + uint.MaxValue + " ";
            LabelRefNumberRange.Visible = true;
            // 
            // numberBoxRefnumber
            // 
            numberBoxRefnumber.Location = new System.Drawing.Point(0, 16);
            numberBoxRefnumber.Name = "numberBoxRefnumber";
            numberBoxRefnumber.TabIndex = 0;
            numberBoxRefnumber.Text = "";
            numberBoxRefnumber.MinimumValue = 0;
            // A uint bound held in a long: the box accepts 0 through 4294967295, and with a
            // maximum set the key filter checks every digit.
            numberBoxRefnumber.MaximumValue = uint.MaxValue;
            numberBoxRefnumber.AccessibleName = "ACC_NewItemDefinition_S7_BRCV_TextBox_NumberBoxRefnumber";
            // 
            // numberBoxAddress
            // 
            numberBoxAddress.Location = new System.Drawing.Point(226, 16);
            numberBoxAddress.Name = "numberBoxAddress";
            numberBoxAddress.TabIndex = 2;
            numberBoxAddress.Text = "";
            numberBoxAddress.AccessibleName = "ACC_NewItemDefinition_S7_BRCV_TextBox_NumberBoxAddress";
            // 
            // numberBoxBitnumber
            // 
            numberBoxBitnumber.Location = new System.Drawing.Point(330, 16);
            numberBoxBitnumber.Name = "numberBoxBitnumber";
            numberBoxBitnumber.TabIndex = 3;
            numberBoxBitnumber.Text = "";
            // Maximum is set before minimum, but neither setter changes anything here:
            // CurrentValue is 0, within 0 to 7.
            numberBoxBitnumber.MaximumValue = 7;
            numberBoxBitnumber.MinimumValue = 0;
            numberBoxBitnumber.AccessibleName = "ACC_NewItemDefinition_S7_BRCV_TextBox_NumberBoxBitnumber";
            LabelBitrange.Text = " 0 " + Environment.NewLine + "to" + Environment.NewLine + " 7 ";
            // Hidden here, unlike in ObjectType_S7, yet BitnumberRange still hands it out, so a
            // caller can show it.
            LabelBitrange.Visible = false;
            // 
            // numberBoxValues
            // 
            numberBoxValues.Location = new System.Drawing.Point(434, 16);
            numberBoxValues.Name = "numberBoxValues";
            numberBoxValues.TabIndex = 4;
            numberBoxValues.Text = "";
            numberBoxValues.MinimumValue = 1;
            numberBoxValues.AccessibleName = "ACC_NewItemDefinition_S7_BRCV_TextBox_NumberBoxValues";
            // 
            // LabelMappedDataType
            // 
            LabelMappedDataType.AccessibleName = "ACC_NewItemDefinition_Label_LabelMappedDataType";
            LabelMappedDataType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelMappedDataType.Location = new System.Drawing.Point(125, 56);
            LabelMappedDataType.Name = "LabelMappedDataType";
            LabelMappedDataType.Size = new System.Drawing.Size(76, 16);
            LabelMappedDataType.TabIndex = 28;
            LabelMappedDataType.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            #endregion

            // The reference-number box is added first, ahead of the other NumberBoxes, but focus
            // order follows the TabIndex values 0 to 4 set above.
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            LabelValuesrange = new Label();
            LabelBitrange = new Label();
            LabelAddressrange = new Label();
            LabelValuenumber = new Label();
            LabelBitnumber = new Label();
            LabelAddress = new Label();
            LabelDataType = new Label();
            ComboBoxDataType = new ComboBox();
            LabelRefNumberRange = new Label();
            LabelRefNumber = new Label();
            DefaultValueWarningLabel = new Label();
            SuspendLayout();
            // 
            // LabelValuesrange
            // 
            LabelValuesrange.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_LabelValuesrange";
            LabelValuesrange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelValuesrange.Location = new System.Drawing.Point(434, 40);
            LabelValuesrange.Name = "LabelValuesrange";
            LabelValuesrange.Size = new System.Drawing.Size(100, 41);
            LabelValuesrange.TabIndex = 23;
            LabelValuesrange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelBitrange
            // 
            LabelBitrange.AccessibleName = "ACC_ObjectType_S7_BRCV_label_LabelBitrange";
            LabelBitrange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelBitrange.Location = new System.Drawing.Point(330, 40);
            LabelBitrange.Name = "LabelBitrange";
            LabelBitrange.Size = new System.Drawing.Size(100, 41);
            LabelBitrange.TabIndex = 22;
            LabelBitrange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelAddressrange
            // 
            LabelAddressrange.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_LabelAddressrange";
            LabelAddressrange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelAddressrange.Location = new System.Drawing.Point(226, 40);
            LabelAddressrange.Name = "LabelAddressrange";
            LabelAddressrange.Size = new System.Drawing.Size(100, 41);
            LabelAddressrange.TabIndex = 21;
            LabelAddressrange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelValuenumber
            // 
            LabelValuenumber.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_LabelValuenumber";
            LabelValuenumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelValuenumber.Location = new System.Drawing.Point(434, 0);
            LabelValuenumber.Name = "LabelValuenumber";
            LabelValuenumber.Size = new System.Drawing.Size(100, 16);
            LabelValuenumber.TabIndex = 20;
            LabelValuenumber.Text = "Number of values";
            // 
            // LabelBitnumber
            // 
            LabelBitnumber.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_LabelBitnumber";
            LabelBitnumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelBitnumber.Location = new System.Drawing.Point(330, 0);
            LabelBitnumber.Name = "LabelBitnumber";
            LabelBitnumber.Size = new System.Drawing.Size(100, 16);
            LabelBitnumber.TabIndex = 19;
            LabelBitnumber.Text = "Bit Number";
            // 
            // LabelAddress
            // 
            LabelAddress.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_LabelAddress";
            LabelAddress.Location = new System.Drawing.Point(226, 0);
            LabelAddress.Name = "LabelAddress";
            LabelAddress.Size = new System.Drawing.Size(100, 16);
            LabelAddress.TabIndex = 26;
            LabelAddress.Text = "Address";
            // 
            // LabelDataType
            // 
            LabelDataType.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_LabelDataType";
            LabelDataType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelDataType.Location = new System.Drawing.Point(104, 0);
            LabelDataType.Name = "LabelDataType";
            LabelDataType.Size = new System.Drawing.Size(118, 16);
            LabelDataType.TabIndex = 17;
            LabelDataType.Text = "Datatype";
            // 
            // ComboBoxDataType
            // 
            ComboBoxDataType.AccessibleName = "ACC_ObjectType_S7_BRCV_ComboBox_ComboBoxDataType";
            ComboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComboBoxDataType.ItemHeight = 13;
            ComboBoxDataType.Location = new System.Drawing.Point(104, 16);
            ComboBoxDataType.Name = "ComboBoxDataType";
            ComboBoxDataType.Size = new System.Drawing.Size(118, 21);
            ComboBoxDataType.TabIndex = 16;
            // 
            // LabelRefNumberRange
            // 
            LabelRefNumberRange.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_LabelRefNumberRange";
            LabelRefNumberRange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelRefNumberRange.Location = new System.Drawing.Point(0, 40);
            LabelRefNumberRange.Name = "LabelRefNumberRange";
            LabelRefNumberRange.Size = new System.Drawing.Size(100, 41);
            LabelRefNumberRange.TabIndex = 25;
            LabelRefNumberRange.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LabelRefNumber
            // 
            LabelRefNumber.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_LabelRefNumber";
            LabelRefNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            LabelRefNumber.Location = new System.Drawing.Point(0, 0);
            LabelRefNumber.Name = "LabelRefNumber";
            LabelRefNumber.Size = new System.Drawing.Size(100, 16);
            LabelRefNumber.TabIndex = 24;
            LabelRefNumber.Text = "Ref. No.";
            // 
            // DefaultValueWarningLabel
            // 
            DefaultValueWarningLabel.AccessibleName = "ACC_ObjectType_S7_BRCV_Label_DefaultValueWarningLabel";
            DefaultValueWarningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DefaultValueWarningLabel.Location = new System.Drawing.Point(3, 96);
            DefaultValueWarningLabel.Name = "DefaultValueWarningLabel";
            DefaultValueWarningLabel.Size = new System.Drawing.Size(538, 27);
            DefaultValueWarningLabel.TabIndex = 30;
            DefaultValueWarningLabel.Text = "FR_Address Length couldn\'t be retrieved from server, using default value.";
            // 
            // ObjectType_S7_BRCV
            // 
            AccessibleName = "ACC_ObjectType_S7_BRCV_UserControl_ObjectType_S7_BRCV";
            Controls.Add(DefaultValueWarningLabel);
            Controls.Add(LabelRefNumberRange);
            Controls.Add(LabelRefNumber);
            Controls.Add(LabelValuesrange);
            Controls.Add(LabelBitrange);
            Controls.Add(LabelAddressrange);
            Controls.Add(LabelValuenumber);
            Controls.Add(LabelBitnumber);
            Controls.Add(LabelDataType);
            Controls.Add(ComboBoxDataType);
            Controls.Add(LabelAddress);
            Name = "ObjectType_S7_BRCV";
            Size = new System.Drawing.Size(534, 123);
            ResumeLayout(false);

        }
        #endregion

        #region IS7Control Member

        public ComboBox Datatype
        {
            get { return ComboBoxDataType; }
        }

        public NumberBox RefNumber
        {
            // Unlike in ObjectType_S7, this returns the real reference-number box.
            get { return numberBoxRefnumber; }
        }

        public NumberBox Address
        {
            get { return numberBoxAddress; }
        }

        public NumberBox Bitnumber
        {
            get { return numberBoxBitnumber; }
        }

        public NumberBox Values
        {
            get { return numberBoxValues; }
        }

        public NumberBox Length
        {
            get { return null; }
        }

        public NumberBox Event
        {
            get { return null; }
        }

        public NumberBox Additional
        {
            get { return null; }
        }

        public Label BitnumberLabel
        {
            get { return LabelBitnumber; }
        }

        public Label LengthRange
        {
            get { return null; }
        }

        public Label EventRange
        {
            get { return null; }
        }

        public Label AdditionalRange
        {
            get { return null; }
        }

        public Label AddressRange
        {
            get { return LabelAddressrange; }
        }

        public Label BitnumberRange
        {
            get { return LabelBitrange; }
        }

        public Label ValuesRange
        {
            get { return LabelValuesrange; }
        }

        public Label RefNumberRange
        {
            // Returns the label filled in the constructor with the 0 to uint.MaxValue text.
            get { return LabelRefNumberRange; }
        }

        public Label ValuesLabel
        {
            get { return LabelValuenumber; }
        }

        public Label MappedDataType
        {
            get { return LabelMappedDataType; }
        }

        public Label DefaultValueWarning
        {
            get { return DefaultValueWarningLabel; }
        }
        /// <summary>
        /// Does the same lookups as ObjectType_S7 plus one for the reference-number label; missing
        /// keys leave the designer text in place.
        /// </summary>
        public void InitializeUIStrings(System.Collections.Generic.Dictionary<int, string> uiStrings)
        {
            string rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_600_Datatype, out rvalue))
                LabelDataType.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_601_Address, out rvalue))
                LabelAddress.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_602_Bitnumber, out rvalue))
                LabelBitnumber.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_603_Values, out rvalue))
                LabelValuenumber.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_608_RefNumber, out rvalue))
                LabelRefNumber.Text = rvalue;
            if (uiStrings.TryGetValue(Strings.Bito_UI_874_WarningDefaultValue, out rvalue))
                DefaultValueWarningLabel.Text = rvalue;
        }
        #endregion
    }
}
