/*
 * Drives NewItemDefinition_S7 through its child controls, found by name, setting text and combo
 * selections as a user would. It then checks State, Address, the events, and the range, caption
 * and warning labels. Create builds the property dictionary that Initialize reads, adding object
 * length and formats only when given. The Facts cover each object type: S7, BRCV, BSEND and TC.
 * Further tests cover the object-length limits, resetting with AliasAdded, NumberBox key filtering
 * and refused use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OPCScout.DataModel.NewItemDefinition;
using Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition;
using Xunit;

namespace NewItemDefinition.Tests
{
    public class NewItemDefinitionTests
    {
        /// <summary>
        /// Format of the range labels: lower bound, range word, upper bound, each on its own line
        /// padded with spaces; id 604 replaces the word.
        /// </summary>
        private const string Range = " {0} \r\n {1} \r\n {2} ";

        /// <summary>
        /// An objectLength of -1 leaves "object length" out entirely. A null uiStrings becomes an
        /// empty dictionary before it is passed to Initialize.
        /// </summary>
        private static NewItemDefinition_S7 Create(int objectType, string header, int objectLength = -1,
            Dictionary<int, string> uiStrings = null, object formats = null)
        {
            var properties = new Dictionary<string, object> { { "object type", objectType }, { "header for new definition", header } };
            if (objectLength != -1)
                properties.Add("object length", objectLength);
            if (formats != null)
                properties.Add("formats for new definition", formats);
            var control = new NewItemDefinition_S7();
            control.Initialize("", properties, uiStrings ?? new Dictionary<int, string>());
            return control;
        }

        private static T Find<T>(Control control, string name) where T : Control
        {
            // Searches all descendants. Single throws when a name is missing or repeated, so a
            // renamed or duplicated child fails the test.
            return (T)control.Controls.Find(name, true).Single();
        }

        private static void Set(Control control, string name, string text)
        {
            Find<Control>(control, name).Text = text;
        }

        private static void Choose(Control control, string dataType)
        {
            Find<ComboBox>(control, "ComboBoxDataType").SelectedItem = dataType;
        }

        /// <summary>
        /// Sets the type, then the address, then the count, in the order the steps are reported in
        /// State.
        /// </summary>
        private static void Enter(Control control, string dataType, string address, string values)
        {
            Choose(control, dataType);
            Set(control, "numberBoxAddress", address);
            Set(control, "numberBoxValues", values);
        }

        private static string[] DataTypes(Control control)
        {
            return Find<ComboBox>(control, "ComboBoxDataType").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void S7ItemGivesItsAddress()
        {
            // The header is prefixed to the item text, so type INT, address 10 and 5 values give
            // DB1,INT10,5.
            var control = Create(2, "DB1,");
            int valid = 0;
            control.SettingsValid += () => valid++;

            Enter(control, "INT", "10", "5");

            Assert.Equal(Status.ItemReady, control.State);
            // Exactly one SettingsValid is expected across the three edits, so the earlier partial
            // steps must not raise it.
            Assert.Equal(1, valid);
            Assert.Equal("DB1,INT10,5", control.Address);
            Assert.Equal(string.Format(Range, 0, "to", 65532), Find<Label>(control, "LabelAddressrange").Text);
        }

        [Fact]
        public void BrcvItemGivesItsAddress()
        {
            // For BRCV, the reference number sits between header and item: BRCV,7,DINT4,3.
            var control = Create(3, "BRCV");
            Set(control, "numberBoxRefnumber", "7");
            Enter(control, "DINT", "4", "3");

            Assert.Equal(Status.ItemReady, control.State);
            Assert.Equal("BRCV,7,DINT4,3", control.Address);
        }

        [Fact]
        public void BsendLengthLimitsTheDataTypes()
        {
            var control = Create(4, "BSEND");
            // A BSEND length of 2 is expected to offer exactly these types, in this order; DINT,
            // REAL, STRING and the others are left out.
            Set(control, "numberBoxLength", "2");
            Assert.Equal(new[] { "B", "CHAR", "W", "INT", "X", "DATE", "S5TIMEBCD" }, DataTypes(control));

            Set(control, "numberBoxRefnumber", "9");
            Enter(control, "B", "0", "2");

            Assert.Equal(Status.ItemReady, control.State);
            // The length joins the header directly, as BSEND2, and the reference number follows
            // it.
            Assert.Equal("BSEND2,9,B0,2", control.Address);

            // With object length 10, DINT is chosen at length 4. Shrinking the length to 2 then
            // sends State back to SelectDataType, because DINT is not in the list offered for
            // length 2.
            var limited = Create(4, "BSEND", 10);
            Set(limited, "numberBoxLength", "4");
            Set(limited, "numberBoxRefnumber", "9");
            Choose(limited, "DINT");
            Set(limited, "numberBoxLength", "2");
            Assert.Equal(Status.SelectDataType, limited.State);
        }

        [Fact]
        public void TcItemGivesItsAddressAndTdaNeedsNoCount()
        {
            var control = Create(7, "T");
            // TC objects offer only these three types, not the S7 list.
            Assert.Equal(new[] { "T", "TDA", "TBCD" }, DataTypes(control));

            Enter(control, "TBCD", "5", "3");
            Assert.Equal("TBCD5,3", control.Address);

            // AliasAdded clears the entry for the next item. TDA then needs only an address, so
            // TDA6 is ready without a count.
            control.AliasAdded();
            Choose(control, "TDA");
            Set(control, "numberBoxAddress", "6");
            Assert.Equal(Status.ItemReady, control.State);
            Assert.Equal("TDA6", control.Address);
        }

        [Fact]
        public void ObjectLengthDropsWideTypesAndHidesTheWarning()
        {
            // The form is shown because Visible reads true only once a control and its parents are
            // displayed; without Show, both warning checks would see false.
            using (var form = new Form())
            {
                var limited = Create(2, "DB1,", 4);
                var unknown = Create(2, "DB1,");
                form.Controls.Add(limited);
                form.Controls.Add(unknown);
                form.Show();

                // Object length 4 drops DT but keeps DINT, and the default-value warning shows
                // only when no length was given.
                Assert.DoesNotContain("DT", DataTypes(limited));
                Assert.Contains("DINT", DataTypes(limited));
                Assert.False(Find<Label>(limited, "DefaultValueWarningLabel").Visible);
                Assert.Contains("DT", DataTypes(unknown));
                Assert.True(Find<Label>(unknown, "DefaultValueWarningLabel").Visible);
            }
        }

        [Fact]
        public void ChosenTypeShowsItsMappedType()
        {
            var control = Create(2, "DB1,");
            Choose(control, "INT");
            // Expects the same name that ServerLookUP's table gives for INT.
            Assert.Equal("VT_I2", Find<Label>(control, "LabelMappedDataType").Text);
        }

        [Fact]
        public void UIStringsReplaceCaptionsAndRangeWord()
        {
            // Id 600 relabels the type caption, 657 the object-type group box, and 604 the word in
            // the address range label.
            var control = Create(2, "DB1,", uiStrings: new Dictionary<int, string> { { 600, "Typ" }, { 657, "S7 Objekt" }, { 604, "bis" } });
            Choose(control, "INT");

            Assert.Equal("Typ", Find<Label>(control, "LabelDataType").Text);
            Assert.Equal("S7 Objekt", Find<GroupBox>(control, "GroupBoxObjectType").Text);
            Assert.Equal(string.Format(Range, 0, "bis", 65532), Find<Label>(control, "LabelAddressrange").Text);
        }

        /// <summary>
        /// After AliasAdded, each object type returns to its own first step: S7 to the type, BRCV
        /// to the reference number and BSEND to the length.
        /// </summary>
        [Theory]
        [InlineData(2, Status.SelectDataType)]
        [InlineData(3, Status.SelectRefNo)]
        [InlineData(4, Status.SelectLength)]
        public void AliasAddedStartsTheNextItem(int objectType, string firstStep)
        {
            var control = Create(objectType, "DB1,");
            // BSEND needs a length, and BRCV and BSEND both need a reference number, before the
            // shared type, address and count can reach ItemReady.
            if (objectType == 4)
                Set(control, "numberBoxLength", "4");
            if (objectType != 2)
                Set(control, "numberBoxRefnumber", "1");
            Enter(control, "INT", "0", "2");
            Assert.Equal(Status.ItemReady, control.State);

            control.AliasAdded();

            Assert.Equal(firstStep, control.State);
            Assert.Null(Find<ComboBox>(control, "ComboBoxDataType").SelectedItem);
            Assert.Equal("", Find<Control>(control, "numberBoxAddress").Text);
            Assert.Equal("", Find<Control>(control, "numberBoxValues").Text);
        }

        /// <summary>
        /// Exposes the protected OnKeyPress so a keystroke can be tested without a window; Handled
        /// set to true means the box rejected the key.
        /// </summary>
        private class KeyedNumberBox : NumberBox
        {
            public bool Refuses(char key)
            {
                var args = new KeyPressEventArgs(key);
                OnKeyPress(args);
                return args.Handled;
            }
        }

        [Fact]
        public void NumberBoxTakesOnlyDigitsWithinItsRange()
        {
            // With maximum 20 and the caret after "3", typing 5 would make 35 and is refused.
            // After "1" it makes 15 and is accepted, so the check applies to the text with the key
            // inserted at the caret.
            var box = new KeyedNumberBox { MaximumValue = 20, Text = "3" };
            box.SelectionStart = 1;

            Assert.True(box.Refuses('a'));
            Assert.True(box.Refuses('5'));
            box.Text = "1";
            box.SelectionStart = 1;
            Assert.False(box.Refuses('5'));
            Assert.Equal(15, box.CurrentValue);

            // Without a MaximumValue, the whole text parses and backspace is let through.
            var open = new KeyedNumberBox { Text = "123" };
            Assert.Equal(123, open.CurrentValue);
            open.SelectionStart = 3;
            Assert.False(open.Refuses('\b'));
        }

        [Fact]
        public void BitAndStringItemsTakeTheirSecondField()
        {
            // With object length 4, a bit item puts its bit after a dot (X1.3), and the count
            // range reads 1 to 21.
            var bits = Create(2, "DB1,", 4);
            Choose(bits, "X");
            Set(bits, "numberBoxAddress", "1");
            Assert.Equal(Status.SelectBit, bits.State);
            Set(bits, "numberBoxBitnumber", "3");
            Assert.Equal(string.Format(Range, 1, "to", 21), Find<Label>(bits, "LabelValuesrange").Text);
            Set(bits, "numberBoxValues", "2");
            Assert.Equal("DB1,X1.3,2", bits.Address);

            // For STRING, the bit box holds the string length, and its range depends on object
            // length and address: 1 to 8 for length 10 at address 0, and 1 to 254 with no length.
            var room = Create(2, "DB1,", 10);
            Choose(room, "STRING");
            Set(room, "numberBoxAddress", "0");
            Assert.Equal(string.Format(Range, 1, "to", 8), Find<Label>(room, "LabelBitrange").Text);

            var strings = Create(2, "DB1,");
            Choose(strings, "STRING");
            Set(strings, "numberBoxAddress", "0");
            Assert.Equal(Status.SelectStringLength, strings.State);
            Assert.Equal(string.Format(Range, 1, "to", 254), Find<Label>(strings, "LabelBitrange").Text);
            Set(strings, "numberBoxBitnumber", "8");
            Set(strings, "numberBoxValues", "2");
            Assert.Equal("DB1,STRING0.8,2", strings.Address);
        }

        [Fact]
        public void TypeWithoutRoomKeepsTheAddressDisabled()
        {
            // An object length of 2 leaves no room for STRING, so State reports that and the
            // address box stays disabled.
            var control = Create(2, "DB1,", 2);
            Choose(control, "STRING");

            Assert.Equal(Status.NotEnoughSpaceForSelectedDataType, control.State);
            Assert.False(Find<Control>(control, "numberBoxAddress").Enabled);
        }

        [Fact]
        public void FormatsGivenAsTypeAndLengthFillTheDataTypes()
        {
            // Formats given as "TYPE,bits" replace the default type list with just the type names,
            // in the given order.
            var control = Create(2, "DB1,", formats: new[] { "INT,16", "REAL,32" });
            Assert.Equal(new[] { "INT", "REAL" }, DataTypes(control));
        }

        [Fact]
        public void BsendLengthLimitsFormatsGivenAsTypeAndLength()
        {
            // With a BSEND length of 2, REAL at 32 bits is expected to drop and W at 16 to stay,
            // so each format's bit count decides whether it fits.
            var control = Create(4, "BSEND", formats: new[] { "REAL,32", "W,16" });
            Set(control, "numberBoxLength", "2");
            Assert.Equal(new[] { "W" }, DataTypes(control));
        }

        [Fact]
        public void WrongUseAndMissingCountAreRefused()
        {
            // Object type 5 is outside the supported types and throws. InitializeUIStrings called
            // before Initialize throws InvalidOperationException.
            Assert.Throws<ArgumentException>(() => Create(5, "DB1,"));
            Assert.Throws<InvalidOperationException>(() => new NewItemDefinition_S7().InitializeUIStrings(new Dictionary<int, string>()));

            var control = Create(2, "DB1,");
            Enter(control, "INT", "10", "5");
            int invalid = 0;
            // The handler is attached only after the item is ready, so the single count comes from
            // clearing the values box alone.
            control.SettingsInvalid += () => invalid++;
            Set(control, "numberBoxValues", "");
            Assert.Equal(Status.SelectArrayLength, control.State);
            Assert.Equal(1, invalid);
        }

        [Theory]
        [InlineData(3, "numberBoxRefnumber", "12", "BRCV,12,INT0,2")]
        [InlineData(4, "numberBoxLength", "6", "BRCV6,1,INT0,2")]
        public void ItemWithObjectLengthStaysReadyAfterAnEarlierFieldChanges(int objectType, string field, string text, string address)
        {
            // Both object types use the header BRCV and object length 4. Changing the reference
            // number or the BSEND length afterward must keep the item ready and rebuild the
            // address.
            var control = Create(objectType, "BRCV", 4);
            if (objectType == 4)
                Set(control, "numberBoxLength", "4");
            Set(control, "numberBoxRefnumber", "1");
            Enter(control, "INT", "0", "2");
            Assert.Equal(Status.ItemReady, control.State);

            Set(control, field, text);

            Assert.Equal(Status.ItemReady, control.State);
            Assert.Equal(address, control.Address);
        }

        [Fact]
        public void TcPanelNamesItsValuesBox()
        {
            var control = Create(7, "T");
            // Expects exactly one box of each name in the TC panel, which Find also requires.
            Assert.Single(control.Controls.Find("numberBoxValues", true));
            Assert.Single(control.Controls.Find("numberBoxAddress", true));
        }
    }
}
