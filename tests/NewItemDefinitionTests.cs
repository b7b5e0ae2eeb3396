using System.Collections.Generic;
using System.Windows.Forms;
using OPCScout.DataModel.NewItemDefinition;
using Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition;
using Xunit;

namespace NewItemDefinition.Tests
{
    public class NewItemDefinitionTests
    {
        private static NewItemDefinition_S7 Create(int objectType, string header)
        {
            var control = new NewItemDefinition_S7();
            var properties = new Dictionary<string, object> { { "object type", objectType }, { "header for new definition", header } };
            control.Initialize("", properties, new Dictionary<int, string>());
            return control;
        }

        private static void Type(Control control, string name, string text)
        {
            control.Controls.Find(name, true)[0].Text = text;
        }

        [Fact]
        public void S7ItemGivesItsAddress()
        {
            var control = Create(2, "DB1,");
            int valid = 0;
            control.SettingsValid += () => valid++;

            ((ComboBox)control.Controls.Find("ComboBoxDataType", true)[0]).SelectedItem = "INT";
            Type(control, "numberBoxAddress", "10");
            Type(control, "numberBoxValues", "5");

            Assert.Equal(Status.ItemReady, control.State);
            Assert.Equal(1, valid);
            Assert.Equal("DB1,INT10,5", control.Address);
        }
    }
}
