/*
 * Guides the user through defining a new S7 item address in a chain of input fields and joins the
 * entries into one address string. Initialize reads the property map and lets CreateSubControl
 * build and wire the panel for the object type; that step ends in AliasAdded, which resets every
 * field. Initialize then loads UI strings and fills the data type list and the map of type lengths
 * in bits. The handlers run in the order length, reference number, data type, address, bit or
 * string length, value count. Each one disables the fields after it, works out the limits of the
 * next one, and replays saved later entries by calling the next handler directly. m_State names
 * the pending step, each change raises SettingsValid or SettingsInvalid, and the Address property
 * reads the fields to build the result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System;
using System.Linq;
using OPCScout.DataModel.NewItemDefinition;
using OPCScout.DataModel.Model;
using System.Diagnostics;
using Siemens.OPC.ScoutDotNet.Common;

namespace Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition
{

    /// <summary>
    /// Hosts one type-specific IS7Control panel inside GroupBoxObjectType and drives its fields.
    /// Any of the panel's Length, RefNumber and Bitnumber boxes may be null, depending on which
    /// panel was created.
    /// </summary>
    public class NewItemDefinition_S7 : UserControl, INewItemDefinitionControl
    {
        /// <summary>
        /// Starting group box captions set in CreateSubControl. InitializeUIStrings replaces them
        /// when the dictionary holds the matching key.
        /// </summary>
        private const string OBJECTTYPE_S7 = "OBJECTTYPE_S7";
        private const string OBJECTTYPE_S7_BRCV = "OBJECTTYPE_S7_BRCV";
        private const string OBJECTTYPE_S7_BSEND = "OBJECTTYPE_S7_BSEND";
        private const string OBJECTTYPE_S7_TC = "OBJECTTYPE_S7_TC";

        /// <summary>
        /// Object type codes read from the "object type" property. CreateSubControl throws
        /// ArgumentException for any other value, so one of these four must be supplied.
        /// </summary>
        private const int TYPE_S7 = 2;
        private const int TYPE_S7_BRCV = 3;
        private const int TYPE_S7_BSEND = 4;
        private const int TYPE_S7_TC = 7;
        /// <summary>
        /// Three-line range text of minimum, range word and maximum, for example " 0 \r\n to \r\n 8
        /// " when the range is 0 to 8.
        /// </summary>
        private const string m_RangeFormatString = " {0} \r\n {1} \r\n {2} ";
        /// <summary>
        /// Range word placed between the two bounds. InitializeUIStrings replaces it when key 604
        /// is present.
        /// </summary>
        private string m_RangeUIString = "to";
        /// <summary>
        /// Upper bound for the string length typed into the Bitnumber box when the data type is a
        /// string.
        /// </summary>
        private const int m_MaxStringSize = 254;
        /// <summary>
        /// Upper bound applied to the value count in numberBoxBitnumber_TextChanged, whatever the
        /// computed maximum.
        /// </summary>
        private const int m_MaxArrayLength = 65535;

        /// <summary>
        /// Byte limit used in place of m_ObjectLength whenever the object length is unknown (-1)
        /// and the panel has no Length box.
        /// </summary>
        private readonly int m_DefaultLength = 65534;
        /// <summary>
        /// Object length in bytes, or -1 when it is not given. The code compares it with type
        /// lengths in bits by multiplying it by 8.
        /// </summary>
        private int m_ObjectLength = -1;
        /// <summary>
        /// Stays -1 unless the "object type" property sets it. -1 is not a supported code, so
        /// CreateSubControl would throw.
        /// </summary>
        private int m_ObjectType = -1;
        /// <summary>
        /// Panel created by CreateSubControl. Every handler reads and writes its boxes, so it must
        /// exist before any handler runs.
        /// </summary>
        private IS7Control m_SubControl;
        private string m_ConnectionBasePath;
        /// <summary>
        /// Prefix for the built address on every type except TC. On TC it is prefixed to each data
        /// type name instead.
        /// </summary>
        private string m_HeaderForNewDefinition;
        /// <summary>
        /// Either a flat list that alternates type names and bit lengths, a list of "type,length"
        /// strings, or the default two-column string[,] arrays set in Initialize.
        /// </summary>
        private Array m_FormatsForNewDefinition;
        /// <summary>
        /// Maps each data type name to its length in bits. Initialize fills it, and
        /// Length_TextChanged rebuilds it for the current length.
        /// </summary>
        private Dictionary<string, int> m_TypeLengths;
        /// <summary>
        /// One of the Status strings, naming the input the control is waiting for; ItemReady means
        /// the address is complete.
        /// </summary>
        private string m_State;
        /// <summary>
        /// Kept so comboBoxDataType_SelectedIndexChanged can swap the Bitnumber label text later.
        /// </summary>
        private Dictionary<int, string> m_UIStrings;
        private GroupBox GroupBoxObjectType;
        private readonly Container components;

        public NewItemDefinition_S7()
        {
            this.InitializeComponent();

            FormInitializer.InitializeControlColors(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewItemDefinition_S7));
            this.GroupBoxObjectType = new GroupBox();
            this.SuspendLayout();
            // 
            // GroupBoxObjectType
            // 
            resources.ApplyResources(this.GroupBoxObjectType, "GroupBoxObjectType");
            this.GroupBoxObjectType.Name = "GroupBoxObjectType";
            this.GroupBoxObjectType.TabStop = false;
            // 
            // NewItemDefinition_S7
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.GroupBoxObjectType);
            this.Name = "NewItemDefinition_S7";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Must run before anything else. It creates the panel, which makes InitializeUIStrings and
        /// the handlers usable. A property of the wrong runtime type makes its cast throw, and
        /// unknown keys are ignored.
        /// </summary>
        public void Initialize(string connectionBasePath, Dictionary<string, object> properties, Dictionary<int, string> uiStrings)
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::Initialize");

            foreach (var propertyName in properties.Keys)
            {
                object value = properties[propertyName];
                CustomTrace.TraceCode(CustomTrace.BrowseControl, TraceEventType.Information, 0, "NewItemDefinition_S7::Initialize", "propertyName: {0}, value: {1}", propertyName, value);

                switch (propertyName)
                {
                    case "connection base path":
                        this.m_ConnectionBasePath = (string)value;
                        break;

                    case "object type":
                        this.m_ObjectType = (int)value;
                        break;

                    case "formats for new definition":
                        this.m_FormatsForNewDefinition = (Array)value;
                        // Capacity is half the element count because entries pair a type with a
                        // length. A string[,] of 14 rows has Length 28, giving 14.
                        this.m_TypeLengths = new Dictionary<string, int>(this.m_FormatsForNewDefinition.Length / 2);
                        break;

                    case "object length":
                        this.m_ObjectLength = (int)value;
                        break;

                    case "header for new definition":
                        this.m_HeaderForNewDefinition = value.ToString();
                        break;
                }
            }

            // The panel must exist before InitializeUIStrings, which throws when it is null.
            // CreateSubControl also ends with AliasAdded, so every field starts empty and disabled
            // here.
            this.CreateSubControl();
            this.InitializeUIStrings(uiStrings);

            // insert type + length into typelengths
            {
                // Toggles between expecting a type name and expecting its length, for the flat
                // form of the format list.
                bool isType = true;
                string type = null;
                // With no object length, limits fall back to m_DefaultLength, and the panel shows
                // its warning about default values.
                if (m_ObjectLength == -1)
                {
                    m_SubControl.DefaultValueWarning.Visible = true;
                }
                else
                {
                    m_SubControl.DefaultValueWarning.Visible = false;
                }
                // With no formats supplied, non-TC types get the fixed S7 type table. TC gets
                // three 8-bit entries, whose names become header-prefixed at the type branch
                // below.
                if (m_FormatsForNewDefinition == null)
                {
                    if (m_ObjectType != TYPE_S7_TC)
                    {
                        this.m_FormatsForNewDefinition = new[,]
                                                            {
                                                                {"B", "8"}, 
                                                                {"CHAR", "8"}, 
                                                                {"W", "16"}, 
                                                                {"INT", "16"}, 
                                                                {"DWORD", "32"}, 
                                                                {"DINT", "32"}, 
                                                                {"X", "1"}, 
                                                                {"REAL", "32"}, 
                                                                {"STRING", "8"}, 
                                                                {"DT", "64"}, 
                                                                {"TIME", "32"}, 
                                                                {"TOD", "32"}, 
                                                                {"DATE", "16"}, 
                                                                {"S5TIMEBCD", "16"}, 
                                                        };
                        this.m_TypeLengths = new Dictionary<string, int>(this.m_FormatsForNewDefinition.Length / 2);
                    }
                    else
                    {
                        this.m_FormatsForNewDefinition = new[,]
                                                            {
                                                                { "", "8" },   
                                                                { "DA", "8" }, 
                                                                { "BCD", "8" },
                                                        };    
                        this.m_TypeLengths = new Dictionary<string, int>(this.m_FormatsForNewDefinition.Length / 2);
                    }
                }

                // Each element is cast to string, so a non-string element throws. A string[,] is
                // walked row by row, yielding "B", "8", "CHAR", "8" and so on, which matches the
                // flat alternating form.
                foreach (string text in this.m_FormatsForNewDefinition)
                {
                    // An entry such as "INT,16" gives type "INT" and length 16 in one step and
                    // leaves isType unchanged. Dictionary.Add throws if the same name appears
                    // twice in this form.
                    if (text.Contains(",")) // is length
                    {
                        int commaLocation = text.IndexOf(",");
                        type = text.Substring(0, commaLocation);
                        this.m_SubControl.Datatype.Items.Add(type);

                        // Convert.ToInt32 throws FormatException when the part after the comma is
                        // not a number.
                        int length = Convert.ToInt32(text.Substring(commaLocation + 1));
                        this.m_TypeLengths.Add(type, length);
                    }
                    else
                    {
                        if (isType)
                        {
                            // For TC the list shows the header plus the entry, so the empty first
                            // entry yields the header alone as a type name.
                            type = (m_ObjectType == TYPE_S7_TC) ? m_HeaderForNewDefinition + text : text;
                            // The Contains check keeps a repeated name from appearing twice in the
                            // list.
                            if (!this.m_SubControl.Datatype.Items.Contains(type))
                                this.m_SubControl.Datatype.Items.Add(type);
                            isType = false;
                        }
                        else
                        {
                            // int.Parse throws FormatException if the entry after a type name is
                            // not a number.
                            int length = int.Parse(text);
                            isType = true;

                            // A type wider than the object is dropped from the list. With object
                            // length 2 bytes (16 bits), DWORD at 32 bits is removed while INT at
                            // 16 stays.
                            if (m_ObjectLength != -1 && (m_ObjectLength * 8) < length)
                            {
                                this.m_SubControl.Datatype.Items.Remove(type);
                            }
                            else
                            {
                                // The ContainsKey check keeps a repeated name from making
                                // Dictionary.Add throw.
                                if (!this.m_TypeLengths.ContainsKey(type))
                                {
                                    this.m_TypeLengths.Add(type, length);
                                }
                            }
                        }
                    }
                }
                // When only one type is left, it is selected. The SelectedIndexChanged handler
                // wired in CreateSubControl is the next step of the chain.
                if (m_SubControl.Datatype != null && m_SubControl.Datatype.Items != null && m_SubControl.Datatype.Items.Count == 1)
                {
                    m_SubControl.Datatype.SelectedIndex = 0;
                }
                CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose, 0,
             "NewItemDefinition_S7::Initialize");
            }
        }

        /// <summary>
        /// Sets the group box caption from the UI string key for the object type and reads the
        /// range word. It then hands the dictionary on to the panel. Any key that is missing leaves
        /// the earlier text in place.
        /// </summary>
        public void InitializeUIStrings(Dictionary<int, string> uiStrings)
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::InitializeUIStrings");
            if (this.m_SubControl == null)
            {
                // The panel is created by Initialize, which calls this method itself. An outside
                // call before that point has nothing to pass the strings to.
                throw new InvalidOperationException("Initialize method was not called prior to the InitializeUIStrings call.");
            }
            // Held by reference so that the Bitnumber label can be looked up again each time a
            // data type is chosen.
            this.m_UIStrings = uiStrings;

            string temp;
            switch (m_ObjectType)
            {
                case TYPE_S7:
                    if (uiStrings.TryGetValue(657, out temp))
                        GroupBoxObjectType.Text = temp;
                    break;

                case TYPE_S7_BRCV:
                    if (uiStrings.TryGetValue(658, out temp))
                        GroupBoxObjectType.Text = temp;
                    break;

                case TYPE_S7_BSEND:
                    if (uiStrings.TryGetValue(659, out temp))
                        GroupBoxObjectType.Text = temp;
                    break;

                case TYPE_S7_TC:
                    if (uiStrings.TryGetValue(660, out temp))
                        GroupBoxObjectType.Text = temp;
                    break;
            }
            if (uiStrings.TryGetValue(604, out temp))
            {
                this.m_RangeUIString = temp;
            }
            this.m_SubControl.InitializeUIStrings(this.m_UIStrings);
            CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::InitializeUIStrings");
        }

        /// <summary>
        /// Joins the field texts in a fixed order. With header H, data type "INT", address "10" and
        /// values "4", a non-TC object gives "HINT10,4". If Length reads "100" and RefNumber reads
        /// "5" as well, the result is "H100,5,INT10,4".
        /// </summary>
        public string Address
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (m_ObjectType != TYPE_S7_TC)
                {
                    sb.Append(this.m_HeaderForNewDefinition);
                }
                // Length and RefNumber are appended only when the panel has those boxes. An empty
                // data type text adds nothing after them.
                if (m_SubControl.Length != null)
                {
                    sb.Append(m_SubControl.Length.Text);
                }
                if (m_SubControl.RefNumber != null)
                {
                    sb.Append(",");
                    sb.Append(m_SubControl.RefNumber.Text);
                    // The comma after the reference number is written only when a data type part
                    // follows, so no trailing comma appears.
                    if (!string.IsNullOrEmpty(m_SubControl.Datatype.Text))
                    {
                        sb.Append(",");
                    }
                }
                if (!string.IsNullOrEmpty(m_SubControl.Datatype.Text))
                {
                    sb.Append(m_SubControl.Datatype.Text);
                    sb.Append(m_SubControl.Address.Text);
                    // The ".bit" part appears only while Bitnumber is enabled. That holds for X
                    // (bit number) and for strings, where the box holds the string length.
                    if (m_SubControl.Bitnumber != null)
                    {
                        if (m_SubControl.Bitnumber.Enabled)
                        {
                            sb.Append(".");
                            sb.Append(m_SubControl.Bitnumber.Text);
                        }
                    }
                    // A count of "1" is left out, as is any count for "TDA", so a single value
                    // gives an address without the ",count" suffix.
                    if (m_SubControl.Values.Text.Length > 0 && (string)m_SubControl.Datatype.SelectedItem != "TDA" && m_SubControl.Values.Text != "1")
                    {
                        sb.Append(",");
                        sb.Append(m_SubControl.Values.Text);
                    }
                }
                return sb.ToString();
            }
        }

        public string ConnectionBasePath
        {
            get { return m_ConnectionBasePath; }
        }

        public int ObjectType
        {
            get { return m_ObjectType; }
        }

        /// <summary>
        /// The current Status string, which the host can read after each SettingsValid or
        /// SettingsInvalid event.
        /// </summary>
        public string State
        {
            get { return m_State; }
        }

        /// <summary>
        /// Raised without arguments. It fires only from the two places that set ItemReady.
        /// </summary>
        public event SettingsValidEventHandler SettingsValid;

        void OnSettingsValid()
        {
            if (SettingsValid != null)
                SettingsValid();
        }

        /// <summary>
        /// Raised each time the state moves to a step that still needs input, sometimes several
        /// times in one handler pass.
        /// </summary>
        public event SettingsInvalidEventHandler SettingsInvalid;

        void OnSettingsInvalid()
        {
            if (SettingsInvalid != null)
                SettingsInvalid();
        }    

        /// <summary>
        /// Clears every field and disables it, then enables only the first input for the object
        /// type. That is the data type for S7 and TC, the reference number for BRCV, and the length
        /// for BSEND. CreateSubControl calls it, and hosts can call it again to start a new item.
        /// </summary>
        public void AliasAdded()
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::AliasAdded");

            // Clearing these texts may run the TextChanged handlers wired to them, and those can
            // change m_State. The switch at the end sets the state last, so its value is the one
            // that holds.
            m_SubControl.Datatype.Text = "";
            m_SubControl.Datatype.SelectedItem = null;
            // The data type list is disabled first. The switch below enables it again only for S7
            // and TC, where it is the first step.
            m_SubControl.Datatype.Enabled = false;
            m_SubControl.MappedDataType.Text = "";
            if (m_SubControl.Bitnumber != null)
                m_SubControl.Bitnumber.Text = string.Empty;
            m_SubControl.Values.Text = string.Empty;
            m_State = Status.SelectDataType;
            OnSettingsInvalid();
            m_SubControl.Address.Text = string.Empty;
            m_SubControl.AddressRange.Text = string.Empty;
            if (m_SubControl.Length != null)
                m_SubControl.Length.Text = string.Empty;
            if (m_SubControl.RefNumber != null)
                m_SubControl.RefNumber.Text = string.Empty;

            m_SubControl.Address.Enabled = false;
            if (m_SubControl.Bitnumber != null)
            {
                m_SubControl.Bitnumber.Enabled = false;
                m_SubControl.BitnumberRange.Visible = false;
            }
            m_SubControl.Values.Enabled = false;

            // The first field to enable decides which Status is reported. BRCV starts at the
            // reference number, and BSEND starts at the length.
            switch (m_ObjectType)
            {
                case TYPE_S7:
                    if (m_SubControl.Datatype != null)
                    {
                        m_SubControl.Datatype.Enabled = true;
                        m_State = Status.SelectDataType;
                        OnSettingsInvalid();
                    }
                    break;

                case TYPE_S7_BRCV:
                    if (m_SubControl.Datatype != null)
                        m_SubControl.Datatype.Enabled = false;
                    if (m_SubControl.RefNumber != null)
                        m_SubControl.RefNumber.Enabled = true;
                    m_State = Status.SelectRefNo;
                    OnSettingsInvalid();
                    break;

                case TYPE_S7_BSEND:
                    if (m_SubControl.Datatype != null)
                        m_SubControl.Datatype.Enabled = false;
                    if (m_SubControl.RefNumber != null)
                        m_SubControl.RefNumber.Enabled = false;
                    if (m_SubControl.Length != null)
                        m_SubControl.Length.Enabled = true;
                    m_State = Status.SelectLength;
                    OnSettingsInvalid();
                    break;

                case TYPE_S7_TC:
                    m_SubControl.Datatype.Enabled = true;
                    m_State = Status.SelectDataType;
                    OnSettingsInvalid();
                    break;
            }
            CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::AliasAdded");

        }

        #region Internal Methods

        /// <summary>
        /// Builds the panel for m_ObjectType, docks it at (8,16) inside the group box, and sizes
        /// this control around it. A 300×200 panel makes this control 308×224. It then wires the
        /// handlers of the chain and resets all fields through AliasAdded.
        /// </summary>
        private void CreateSubControl()
        {
            this.m_SubControl = null;
            switch (m_ObjectType)
            {
                case TYPE_S7:
                    GroupBoxObjectType.Text = OBJECTTYPE_S7;
                    this.m_SubControl = new ObjectType_S7();
                    break;

                case TYPE_S7_BRCV:
                    GroupBoxObjectType.Text = OBJECTTYPE_S7_BRCV;
                    this.m_SubControl = new ObjectType_S7_BRCV();
                    break;

                case TYPE_S7_BSEND:
                    GroupBoxObjectType.Text = OBJECTTYPE_S7_BSEND;
                    this.m_SubControl = new ObjectType_S7_BSEND();
                    break;

                case TYPE_S7_TC:
                    GroupBoxObjectType.Text = OBJECTTYPE_S7_TC;
                    this.m_SubControl = new ObjectType_S7_TC();
                    break;

                default:
                    // Any code other than the four known types stops Initialize here, before UI
                    // strings or formats are handled.
                    throw new ArgumentException(string.Format("The given object type ({0}) is not supported", this.m_ObjectType));
            }
            // Each IS7Control created above is also a Control. The cast throws if one is not.
            Control control = (Control)this.m_SubControl;
            control.Location = new Point(8, 16);
            this.Width = control.Width + 8;
            this.Height = control.Height + 24;
            GroupBoxObjectType.Controls.Add(control);

            // Handlers are attached only for the boxes this panel has. Length, RefNumber and
            // Bitnumber may be absent, while Address, Values and Datatype are always wired.
            if (m_SubControl.Length != null)
                m_SubControl.Length.TextChanged += Length_TextChanged;
            if (m_SubControl.RefNumber != null)
                m_SubControl.RefNumber.TextChanged += RefNumber_TextChanged;
            m_SubControl.Address.TextChanged += numberBoxAddress_TextChanged;
            m_SubControl.Values.TextChanged += numberBoxValues_TextChanged;
            m_SubControl.Datatype.SelectedIndexChanged += comboBoxDataType_SelectedIndexChanged;
            if (m_SubControl.Bitnumber != null)
                m_SubControl.Bitnumber.TextChanged += numberBoxBitnumber_TextChanged;

            // Puts the new panel into its starting state, with only the first input of the type
            // enabled.
            AliasAdded();
        }

        #endregion //InternalMethods

        /// <summary>
        /// First step for panels with a Length box. It saves the later entries, disables those
        /// fields, and rebuilds the type list so it holds only types that fit the new length. It
        /// then restores each saved entry that is still valid by calling the next handler directly.
        /// </summary>
        private void Length_TextChanged(object sender, EventArgs e)
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::Length_TextChanged", "input : {0}", m_SubControl.Length.Text);

            // The later texts are saved before anything is reset, because the rebuild and the
            // replayed handlers overwrite them.
            string t_RefNumText = m_SubControl.RefNumber.Text;
            string t_DataType = m_SubControl.Datatype.Text;
            string t_Address = m_SubControl.Address.Text;
            string t_Bitnumber = m_SubControl.Bitnumber.Text;
            string t_Values = m_SubControl.Values.Text;

            // Reset later select fields
            m_SubControl.RefNumberRange.Visible = false;
            m_SubControl.RefNumber.Enabled = false;

            m_SubControl.Datatype.Enabled = false;
            m_SubControl.Address.Enabled = false;

            m_SubControl.Bitnumber.Enabled = false;

            m_SubControl.Values.Enabled = false;
            if (m_SubControl.Length.TextLength > 0)
            {
                // Rewrites the box with its parsed value and moves the caret to the end, so
                // further typing appends after the normalized number.
                m_SubControl.Length.Text = m_SubControl.Length.CurrentValue.ToString();
                m_SubControl.Length.SelectionStart = m_SubControl.Length.Text.Length;

                m_SubControl.RefNumber.Enabled = true;
                m_SubControl.RefNumberRange.Visible = true;
                m_State = Status.SelectRefNo;
                // insert type + length into typelengths
                bool isType = true;
                string type = "";
                // The type list and length map are rebuilt from scratch. A "type,length" entry
                // is split into its two parts, so both input forms walk as alternating entries.
                this.m_SubControl.Datatype.Items.Clear();
                this.m_TypeLengths.Clear();
                foreach (string text in this.m_FormatsForNewDefinition.Cast<string>().SelectMany(entry => entry.Split(',')))
                {
                    if (isType)
                    {
                        type = text;
                        m_SubControl.Datatype.Items.Add(type);
                        isType = false;
                    }
                    else
                    {
                        int length = int.Parse(text);
                        isType = true;

                        // Length is in bytes and type lengths are in bits. With Length 3 (24
                        // bits), DWORD at 32 is removed and INT at 16 stays.
                        if (m_SubControl.Length.CurrentValue != -1 && m_SubControl.Length.CurrentValue * 8 < length)
                        {
                            this.m_SubControl.Datatype.Items.Remove(type);
                        }
                        else if (type.ToUpper() == "STRING" && m_SubControl.Length.CurrentValue < 3)
                        {
                            this.m_SubControl.Datatype.Items.Remove(type);
                        }
                        else
                        {
                            // The map was cleared above, so only a name repeated within the format
                            // list would make Add throw.
                            this.m_TypeLengths.Add(type, length);
                        }
                    }
                }

                m_SubControl.MappedDataType.Text = "";
                OnSettingsInvalid();

                // A sole remaining type is put in the box at once. Its handler still runs only
                // through the replay below or a selection change.
                if (m_SubControl.Datatype.Items.Count == 1)
                {
                    m_SubControl.Datatype.Text = m_SubControl.Datatype.Items[0].ToString();
                }

                // Each saved entry comes back only if its field is enabled again and the value is
                // within the new bounds. Calling the handler directly makes the next step run even
                // when the assignment leaves the text unchanged and raises no change event.
                if (m_SubControl.RefNumber != null && m_SubControl.RefNumber.Enabled && t_RefNumText != "")
                {
                    long refNumber = Convert.ToInt64(t_RefNumText);
                    if ((m_SubControl.RefNumber.MinimumValue <= refNumber) && (m_SubControl.RefNumber.MaximumValue >= refNumber))
                    {
                        m_SubControl.RefNumber.Text = t_RefNumText;
                        this.RefNumber_TextChanged(null, null);
                    }
                }
                if (m_SubControl.Datatype != null && m_SubControl.Datatype.Enabled && t_DataType != "")
                {
                    // This compares the type length in bits against the object length in bits.
                    // When the object length is -1, the check is skipped. A type that the new
                    // length dropped from the map is not restored.
                    if (m_TypeLengths.ContainsKey(t_DataType) && (m_ObjectLength == -1 || m_TypeLengths[t_DataType] <= this.m_ObjectLength * 8))
                    {
                        if (m_SubControl.Datatype.Items.Contains(t_DataType))
                        {
                            m_SubControl.Datatype.Text = t_DataType;
                            this.comboBoxDataType_SelectedIndexChanged(null, null);
                        }                        
                    }
                }
                // The Address box is enabled only if the data type replay above reached a type
                // that fits, so an earlier failure skips all later restores.
                if (m_SubControl.Address != null && m_SubControl.Address.Enabled && t_Address != "")
                {
                    long address = Convert.ToInt64(t_Address);
                    if ((m_SubControl.Address.MinimumValue <= address) && (m_SubControl.Address.MaximumValue >= address))
                    {
                        m_SubControl.Address.Text = t_Address;
                        this.numberBoxAddress_TextChanged(null, null);
                    }
                }
                if (m_SubControl.Bitnumber != null && m_SubControl.Bitnumber.Enabled && t_Bitnumber != "")
                {
                    long bitnumber = Convert.ToInt64(t_Bitnumber);
                    if ((m_SubControl.Bitnumber.MinimumValue <= bitnumber) && (m_SubControl.Bitnumber.MaximumValue >= bitnumber))
                    {
                        m_SubControl.Bitnumber.Text = t_Bitnumber;
                        this.numberBoxBitnumber_TextChanged(null, null);
                    }
                }
                if (m_SubControl.Values != null && m_SubControl.Values.Enabled && t_Values != "")
                {
                    long values = Convert.ToInt64(t_Values);
                    if ((m_SubControl.Values.MinimumValue <= values) && (m_SubControl.Values.MaximumValue >= values))
                    {
                        m_SubControl.Values.Text = t_Values;
                        this.numberBoxValues_TextChanged(null, null);
                    }
                }
            }
            else
            {
                m_State = Status.SelectLength;
                OnSettingsInvalid();
            }
            CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::Length_TextChanged");

        }

        /// <summary>
        /// Second step; it is the first one the user fills for BRCV. A non-empty number enables the
        /// data type list. The saved data type, address, bit and count are then put back in that
        /// order, each only if it still fits.
        /// </summary>
        private void RefNumber_TextChanged(object sender, EventArgs e)
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::RefNumber_TextChanged", "input : {0}", this.m_SubControl.RefNumber.Text);

            // The later texts are saved before the reset below, so they can be replayed once the
            // data type list is enabled again.
            string t_DataType = m_SubControl.Datatype.Text;
            string t_Address = m_SubControl.Address.Text;
            string t_Bitnumber = m_SubControl.Bitnumber.Text;
            string t_Values = m_SubControl.Values.Text;

            // Reset later select fields
            this.m_SubControl.Datatype.Enabled = false;
            this.m_SubControl.Address.Enabled = false;
            this.m_SubControl.Values.Enabled = false;
            if (this.m_SubControl.Bitnumber != null)
            {
                this.m_SubControl.Bitnumber.Enabled = false;
            }

            // An empty box leaves every later field disabled and reports that a reference number
            // is still needed.
            if (m_SubControl.RefNumber.TextLength > 0)
            {
                m_SubControl.RefNumber.Text = m_SubControl.RefNumber.CurrentValue.ToString();
                m_SubControl.RefNumber.SelectionStart = m_SubControl.RefNumber.Text.Length;

                this.m_SubControl.Datatype.Enabled = true;
                this.m_State = Status.SelectDataType;
                OnSettingsInvalid();

                if (m_SubControl.Datatype != null && m_SubControl.Datatype.Enabled && t_DataType != "")
                {
                    // With a known object length, a saved type wider than the object is not
                    // restored. For object length 2, a saved DWORD (32 > 16 bits) stays
                    // unselected.
                    if (m_ObjectLength == -1 || m_TypeLengths[t_DataType] <= this.m_ObjectLength * 8)
                    {
                            m_SubControl.Datatype.Text = t_DataType;
                            comboBoxDataType_SelectedIndexChanged(null, null);                        
                    }
                }
                if (m_SubControl.Address != null && m_SubControl.Address.Enabled && t_Address != "")
                {
                    long address = Convert.ToInt64(t_Address);
                    if ((m_SubControl.Address.MinimumValue <= address) && (m_SubControl.Address.MaximumValue >= address))
                    {
                        m_SubControl.Address.Text = t_Address;
                        numberBoxAddress_TextChanged(null, null);
                    }
                }
                if (m_SubControl.Bitnumber != null && m_SubControl.Bitnumber.Enabled && t_Bitnumber != "")
                {
                    long bitnumber = Convert.ToInt64(t_Bitnumber);
                    if ((m_SubControl.Bitnumber.MinimumValue <= bitnumber) && (m_SubControl.Bitnumber.MaximumValue >= bitnumber))
                    {
                        m_SubControl.Bitnumber.Text = t_Bitnumber;
                        // The box is enabled again here because the address replay above left it
                        // disabled.
                        m_SubControl.Bitnumber.Enabled = true;
                        numberBoxBitnumber_TextChanged(null, null);
                    }
                }
                if (m_SubControl.Values != null && m_SubControl.Values.Enabled && t_Values != "")
                {
                    long values = Convert.ToInt64(t_Values);
                    if ((m_SubControl.Values.MinimumValue <= values) && (m_SubControl.Values.MaximumValue >= values))
                    {
                        m_SubControl.Values.Text = t_Values;
                        numberBoxValues_TextChanged(null, null);
                    }
                }
            }
            else
            {
                m_State = Status.SelectRefNo;
                OnSettingsInvalid();
            }
            CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::RefNumber_TextChanged");

        }

        /// <summary>
        /// Works out the address range for the chosen type. The size in bytes is the bit length
        /// divided by 8, at least 1, plus 2 for STRING. The highest start address is the byte limit
        /// minus that size. It then replays the current address, bit and count.
        /// </summary>
        private void comboBoxDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::comboBoxDataType_SelectedIndexChanged", "input : {0}", m_SubControl.Datatype.SelectedItem);

            string t_DataType = (string)m_SubControl.Datatype.SelectedItem;

            // Reset later select fields

            m_SubControl.Address.Enabled = false;
            m_SubControl.Values.Enabled = false;
            if (m_SubControl.Bitnumber != null)
            {
                m_SubControl.Bitnumber.Enabled = false;
            }

            // A null selection means the list was cleared, so the chain falls back to waiting for
            // a data type.
            if (t_DataType != null)
            {
                m_State = Status.SelectAddress;
                OnSettingsInvalid();

                try
                {
                    // The mapped type shown beside the list comes from the server lookup. Any
                    // exception leaves it blank instead of stopping the chain.
                    m_SubControl.MappedDataType.Text = ServerLookUP.DataTypes.ConvertDataType(t_DataType);
                }
                catch
                {
                    m_SubControl.MappedDataType.Text = "";
                }
                OnSettingsInvalid();

                // The length comes from the map built in Initialize or Length_TextChanged. X gives
                // 1/8 = 0 bytes, which becomes 1.
                int typeLength = m_TypeLengths[t_DataType];
                int typeSize = typeLength / 8;
                if (typeSize < 1)
                {
                    typeSize = 1;
                }

                m_SubControl.Address.Enabled = true;

                // A STRING takes two extra bytes, so 8 bits becomes 1 + 2 = 3 bytes.
                if (t_DataType.Equals("string", StringComparison.InvariantCultureIgnoreCase))
                {
                    typeSize += 2;
                }

                // The byte limit is m_DefaultLength when the object length is unknown, and the
                // object length otherwise. For object length 10 and INT, 10 − 2 = 8.
                long maxStartAddr;
                if (m_ObjectLength == -1)
                {
                    maxStartAddr = m_DefaultLength - typeSize;
                }
                else
                {
                    maxStartAddr = m_ObjectLength - typeSize;
                }

                // A Length box, when present, overrides both other limits. Length 4 with DWORD
                // gives 4 − 4 = 0, allowing only start address 0.
                if (m_SubControl.Length != null)
                    maxStartAddr = m_SubControl.Length.CurrentValue - typeSize;

                // A type larger than the available bytes leaves Address disabled. For example,
                // object length 1 with INT gives 1 − 2 = −1. The chain stops at
                // NotEnoughSpaceForSelectedDataType.
                if (maxStartAddr < 0)
                {
                    m_SubControl.Address.Enabled = false;
                    m_State = Status.NotEnoughSpaceForSelectedDataType;
                    OnSettingsInvalid();
                    return;
                }
        
                m_SubControl.Address.MaximumValue = maxStartAddr;
                m_SubControl.AddressRange.Text = string.Format(m_RangeFormatString, m_SubControl.Address.MinimumValue, m_RangeUIString, m_SubControl.Address.MaximumValue);

                // When the range holds one address, it is filled in, so the user does not have to
                // type it.
                if (m_SubControl.Address.MaximumValue == m_SubControl.Address.MinimumValue)
                {
                    m_SubControl.Address.Text = m_SubControl.Address.MaximumValue.ToString();
                }

                // The Bitnumber box holds a bit number for most types but a string length for
                // strings, so its label is swapped between two UI strings.
                if (m_SubControl.Bitnumber != null)
                {
                    string tmpUIString;
                    if (t_DataType.Equals("string", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_UIStrings.TryGetValue(612, out tmpUIString);
                        m_SubControl.BitnumberLabel.Text = tmpUIString;
                    }
                    else
                    {
                        m_UIStrings.TryGetValue(Strings.Bito_UI_602_Bitnumber, out tmpUIString);
                        m_SubControl.BitnumberLabel.Text = tmpUIString;
                    }
                }

                // The address still in the box is re-checked against the new maximum. If it fits,
                // the address step runs again, so later limits follow the new type.
                string t_Address = (m_SubControl.Address == null ? "" : m_SubControl.Address.Text);
                if (m_SubControl.Address != null && m_SubControl.Address.Enabled && t_Address != "")
                {
                    long address = Convert.ToInt64(t_Address);
                    if ((m_SubControl.Address.MinimumValue <= address) && (m_SubControl.Address.MaximumValue >= address))
                    {
                        m_SubControl.Address.Text = t_Address;
                        numberBoxAddress_TextChanged(null, null);
                    }
                }
                string t_Bitnumber = (m_SubControl.Bitnumber == null ? "" : m_SubControl.Bitnumber.Text);
                if (m_SubControl.Bitnumber != null && m_SubControl.Bitnumber.Enabled && t_Bitnumber != "")
                {
                    long bitnumber = Convert.ToInt64(t_Bitnumber);
                    if ((m_SubControl.Bitnumber.MinimumValue <= bitnumber) && (m_SubControl.Bitnumber.MaximumValue >= bitnumber))
                    {
                        m_SubControl.Bitnumber.Text = t_Bitnumber;
                        numberBoxBitnumber_TextChanged(null, null);
                    }
                }
                string t_Values = (m_SubControl.Values == null ? "" : m_SubControl.Values.Text);
                if (m_SubControl.Values != null && m_SubControl.Values.Enabled && t_Values != "")
                {
                    long values = Convert.ToInt64(t_Values);
                    if ((m_SubControl.Values.MinimumValue <= values) && (m_SubControl.Values.MaximumValue >= values))
                    {
                        m_SubControl.Values.Text = t_Values;
                        numberBoxValues_TextChanged(null, null);
                    }
                }
            }
            else
            {
                m_State = Status.SelectDataType;
                m_SubControl.MappedDataType.Text = "";
                OnSettingsInvalid();
            }
            CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose,
                                      0, "NewItemDefinition_S7::comboBoxDataType_SelectedIndexChanged");
        }

        /// <summary>
        /// Enables the step after the address. With a Bitnumber box, X asks for a bit 0–7, strings
        /// ask for a length, and other types ask for a value count. Without one, TDA is ready at
        /// once and other types ask for a count. The byte limit is the Length box, else the object
        /// length, else m_DefaultLength.
        /// </summary>
        private void numberBoxAddress_TextChanged(object sender, EventArgs e)
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::numberBoxAddress_TextChanged", "input : {0}", this.m_SubControl.Address.Text);
            // Reset later select fields
            this.m_SubControl.Values.Enabled = false;
            this.m_SubControl.ValuesRange.Visible = false;

            if (this.m_SubControl.Bitnumber != null)
            {
                this.m_SubControl.Bitnumber.Enabled = false;
                this.m_SubControl.BitnumberRange.Visible = false;
            }

            if (m_SubControl.Address.Text.Length > 0)
            {
                // Normalizes the text to its parsed value and keeps the caret at the end, as the
                // other boxes do.
                m_SubControl.Address.Text = m_SubControl.Address.CurrentValue.ToString();
                m_SubControl.Address.SelectionStart = m_SubControl.Address.Text.Length;

                // enable next fields
                if (m_SubControl.Bitnumber != null)
                {
                    string dataType = (string)m_SubControl.Datatype.SelectedItem;
                    int typeLength = m_TypeLengths[dataType];
                    int typeSize = typeLength / 8;
                    long maxLength;
                    if (m_SubControl.Length == null)
                    {
                        if (m_ObjectLength == -1)
                        {
                            maxLength = m_DefaultLength;
                        }
                        else
                        {
                            maxLength = m_ObjectLength;
                        }
                    }
                    else
                    {
                        maxLength = m_SubControl.Length.CurrentValue;
                    }
                    if (typeSize == 0)
                    {
                        typeSize = 1;
                    }
                    if (dataType == "X")
                    {
                        m_SubControl.Bitnumber.Enabled = true;
                        m_SubControl.BitnumberRange.Visible = true;
                        m_SubControl.Bitnumber.MinimumValue = 0;
                        m_SubControl.Bitnumber.MaximumValue = 7;
                        m_State = Status.SelectBit;
                        OnSettingsInvalid();
                    }
                    else if (dataType.Equals("string", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_SubControl.Bitnumber.Enabled = true;
                        m_SubControl.BitnumberRange.Visible = true;
                        m_State = Status.SelectStringLength;
                        OnSettingsInvalid();
                        m_SubControl.Bitnumber.MinimumValue = 1;

                        // subtract 2 (needed to get maxarrlength) + currentvalue (used in the calculation of the old max arr length.) - currentvalue (minimum always 0) = maxarrlength
                        m_SubControl.Bitnumber.MaximumValue = maxLength - 2 - m_SubControl.Address.CurrentValue;

                        // a string has a limit of 254 actual characters
                        if (m_SubControl.Bitnumber.MaximumValue > m_MaxStringSize)
                        {
                            m_SubControl.Bitnumber.MaximumValue = m_MaxStringSize;
                        }
                    }
                    else
                    {
                        m_SubControl.Bitnumber.MinimumValue = 0;
                        m_SubControl.Bitnumber.Enabled = false;
                        m_SubControl.BitnumberRange.Visible = false;
                        // Integer division drops a partial element. Limit 20, address 4 and DWORD
                        // (4 bytes) give 16 / 4 = 4; address 5 gives 15 / 4 = 3.
                        long maxArrayLength = (maxLength - m_SubControl.Address.CurrentValue) / typeSize;
                        m_SubControl.Values.MaximumValue = maxArrayLength;
                        m_SubControl.Values.Enabled = true;
                        m_SubControl.ValuesRange.Visible = true;
                        m_SubControl.ValuesRange.Text = string.Format(m_RangeFormatString, m_SubControl.Values.MinimumValue, m_RangeUIString, m_SubControl.Values.MaximumValue);
                        m_State = Status.SelectArrayLength;
                        OnSettingsInvalid();
                    }
                    // The range text is shown for whichever of the two boxes is now active. A
                    // range of a single value is filled in automatically.
                    if (m_SubControl.Bitnumber.Enabled)
                    {
                        m_SubControl.BitnumberRange.Text = string.Format(m_RangeFormatString, m_SubControl.Bitnumber.MinimumValue, m_RangeUIString, m_SubControl.Bitnumber.MaximumValue);
                        if (m_SubControl.Bitnumber.MinimumValue == m_SubControl.Bitnumber.MaximumValue)
                        {
                            m_SubControl.Bitnumber.Text = m_SubControl.Bitnumber.MaximumValue.ToString();
                        }
                    }
                    else if (m_SubControl.Values.MinimumValue == m_SubControl.Values.MaximumValue)
                    {
                        m_SubControl.Values.Text = m_SubControl.Values.MaximumValue.ToString();
                    }
                }
                else
                {
                    string type = (string)m_SubControl.Datatype.SelectedItem;
                    // TDA needs no count, so the item is complete as soon as an address is set.
                    if (type == "TDA")
                    {
                        m_State = Status.ItemReady;
                        OnSettingsValid();
                        return; //it can occur, that the method is called in the further parts.
                    }
                    int typeLength = m_TypeLengths[type];
                    int typeSize = typeLength / 8;
                    long maxLength;
                    if (m_SubControl.Length == null)
                    {
                        if (m_ObjectLength == -1)
                        {
                            maxLength = m_DefaultLength;
                        }
                        else
                        {
                            maxLength = m_ObjectLength;
                        }
                    }
                    else
                    {
                        maxLength = m_SubControl.Length.CurrentValue;
                    }
                    if (typeSize == 0)
                    {
                        typeSize = 1;
                    }
                    // Same limit and division as the branch above. Limit 10, address 2 and INT (2
                    // bytes) give 8 / 2 = 4 values.
                    long maxArrayLength = (maxLength - m_SubControl.Address.CurrentValue) / typeSize;
                    m_SubControl.Values.MaximumValue = maxArrayLength;
                    m_SubControl.Values.Enabled = true;
                    m_SubControl.ValuesRange.Visible = true;
                    // This line also sets the state to SelectArrayLength after writing the range
                    // text.
                    m_SubControl.ValuesRange.Text = string.Format(m_RangeFormatString, m_SubControl.Values.MinimumValue, m_RangeUIString, m_SubControl.Values.MaximumValue); m_State = Status.SelectArrayLength;
                    OnSettingsInvalid();
                    if (m_SubControl.Values.MinimumValue == m_SubControl.Values.MaximumValue)
                    {
                        m_SubControl.Values.Text = m_SubControl.Values.MaximumValue.ToString();
                    }
                }
                // A bit number or string length already typed is re-checked against the new
                // bounds. If it fits, the step after it runs again.
                string t_Bitnumber = (m_SubControl.Bitnumber == null ? "" : m_SubControl.Bitnumber.Text);
                if (m_SubControl.Bitnumber != null && m_SubControl.Bitnumber.Enabled && t_Bitnumber != "")
                {
                    long bitnumber = Convert.ToInt64(t_Bitnumber);
                    if ((m_SubControl.Bitnumber.MinimumValue <= bitnumber) && (m_SubControl.Bitnumber.MaximumValue >= bitnumber))
                    {
                        m_SubControl.Bitnumber.Text = t_Bitnumber;
                        this.numberBoxBitnumber_TextChanged(null, null);
                    }
                }
                // A count already typed is kept only if it lies within the new maximum. Otherwise
                // Values stays enabled but unconfirmed.
                string t_Values = m_SubControl.Values.Text;
                if (m_SubControl.Values != null && m_SubControl.Values.Enabled && t_Values != "")
                {
                    long values = Convert.ToInt64(t_Values);
                    if ((m_SubControl.Values.MinimumValue <= values) && (m_SubControl.Values.MaximumValue >= values))
                    {
                        m_SubControl.Values.Text = t_Values;
                        this.numberBoxValues_TextChanged(null, null);
                    }
                }
            }
            else
            {
                m_State = Status.SelectAddress;
                OnSettingsInvalid();
            }
            CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::numberBoxAddress_TextChanged");

        }

        /// <summary>
        /// Reached only for X and strings, the two types that enable this box. It sets the maximum
        /// value count from the remaining bytes, caps it at m_MaxArrayLength, and then replays the
        /// current count.
        /// </summary>
        private void numberBoxBitnumber_TextChanged(object sender, EventArgs e)
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::numberBoxBitnumber_TextChanged", "input : {0}", this.m_SubControl.Bitnumber.Text);

            // Reset later select fields
            this.m_SubControl.Values.Enabled = false;
            this.m_SubControl.ValuesRange.Visible = false;

            if (m_SubControl.Bitnumber.Text.Length > 0)
            {
                m_SubControl.Bitnumber.Text = m_SubControl.Bitnumber.CurrentValue.ToString();
                m_SubControl.Bitnumber.SelectionStart = m_SubControl.Bitnumber.Text.Length;
                string dataType = (string)m_SubControl.Datatype.SelectedItem;
                long maxLength;
                // A BSEND takes its limit from its own Length box, as its address range does.
                // Without a known object length, every other type falls back to m_DefaultLength.
                if (this.m_ObjectLength == -1 || m_SubControl.Length != null)
                {
                    if (m_ObjectType == TYPE_S7_BRCV)
                    {
                        maxLength = m_DefaultLength;
                    }
                    else if (this.m_ObjectType == TYPE_S7_BSEND)
                    {
                        maxLength = m_SubControl.Length.CurrentValue;
                    }
                    else
                    {
                        maxLength = this.m_DefaultLength;
                    }
                }
                else
                {
                    maxLength = m_ObjectLength;
                }
                if (dataType == "X")
                {
                    // Counts the bits left after the start bit. Limit 10, address 8 and bit 3 give
                    // (10 − 8) × 8 − 3 = 13 values.
                    m_SubControl.Values.MaximumValue = (maxLength - m_SubControl.Address.CurrentValue) * 8 - m_SubControl.Bitnumber.CurrentValue;
                }
                else if (dataType != null && dataType.Equals("string", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (m_SubControl.Bitnumber.CurrentValue % 2 == 0)
                    {
                        /* In even case, the entered Bitnumber denotes the length of the String without Length-Byte and String-End-Byte (compare generate-String in DatatypeDesigner), 
                         * that's why the entered value is increased by 2 to get the full length of the string.*/
                        m_SubControl.Values.MaximumValue = (maxLength - m_SubControl.Address.CurrentValue) / (m_SubControl.Bitnumber.CurrentValue + 2);
                    }
                    else
                    {
                        /* In the odd case, the entered Bitnumber denotes the length of the String without Length-Byte, String-End-Byte (2 Byte) and the alignment byte in case of an odd string length (so they differ from that 
                         * denoted in the comment in the even case, which leads to the following changes.*/
                        m_SubControl.Values.MaximumValue = (maxLength - m_SubControl.Address.CurrentValue + 1) / (m_SubControl.Bitnumber.CurrentValue + 3);

                    }
                }               

                // Even a large limit never allows more than 65535 values.
                m_SubControl.Values.MaximumValue = m_SubControl.Values.MaximumValue > m_MaxArrayLength ? m_MaxArrayLength : m_SubControl.Values.MaximumValue; 


                m_SubControl.ValuesRange.Text = string.Format(m_RangeFormatString, m_SubControl.Values.MinimumValue, m_RangeUIString, m_SubControl.Values.MaximumValue);
                m_SubControl.Values.Enabled = true;
                m_SubControl.ValuesRange.Visible = true;
                m_State = Status.SelectArrayLength;
                OnSettingsInvalid();
                // When the only allowed count equals the minimum, it is written in directly.
                if (m_SubControl.Values.MinimumValue == m_SubControl.Values.MaximumValue)
                {
                    m_SubControl.Values.Text = m_SubControl.Values.MaximumValue.ToString();
                }
                string t_Values = this.m_SubControl.Values.Text;
                if (m_SubControl.Values != null && m_SubControl.Values.Enabled && t_Values != "")
                {
                    long values = Convert.ToInt64(t_Values);
                    if ((m_SubControl.Values.MinimumValue <= values) && (m_SubControl.Values.MaximumValue >= values))
                    {
                        m_SubControl.Values.Text = t_Values;
                        this.numberBoxValues_TextChanged(null, null);
                    }
                }
            }
            else if (this.m_SubControl.Datatype.SelectedItem != null)
            {
                if (this.m_SubControl.Datatype.SelectedItem.ToString() == "X")
                {
                    this.m_State = Status.SelectBit;
                    OnSettingsInvalid();
                }
                else
                {
                    this.m_State = Status.SelectStringLength;
                    OnSettingsInvalid();
                }
                
            }
            CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::numberBoxBitnumber_TextChanged");

        }

        /// <summary>
        /// The last step. The item is ready once both the count and the address hold text.
        /// Otherwise the state goes back to waiting for the count.
        /// </summary>
        private void numberBoxValues_TextChanged(object sender, EventArgs e)
        {
            CustomTrace.TraceCodeEntry(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::numberBoxValues_TextChanged", "input : {0}", this.m_SubControl.Values.Text);
            
            if (m_SubControl.Values.Text.Length > 0 && m_SubControl.Address.Text.Length > 0)
            {
                m_State = Status.ItemReady;
                OnSettingsValid();
            }
            else
            {
                m_State = Status.SelectArrayLength;
                OnSettingsInvalid();
            }
            CustomTrace.TraceCodeExit(CustomTrace.BrowseControl, TraceEventType.Verbose, 0, "NewItemDefinition_S7::numberBoxValues_TextChanged");

        }
   }
}
