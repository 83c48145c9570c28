using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SolnobexApiDemo;
using Xunit;

public class FormTests
{
    static T Control<T>(Form form, string name)
    {
        return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void OrderAndPositionButtonsAskForWhatIsMissing()
    {
        Exception failure = null;
        var ui = new Thread(() =>
        {
            try
            {
                using (var form = new Form1())
                {
                    form.Show();
                    Application.DoEvents();
                    Control<TextBox>(form, "txtQty").Text = "";
                    Control<TextBox>(form, "txtPrice").Text = "17500";
                    Control<Button>(form, "btnSendOrder").PerformClick();
                    Application.DoEvents();
                    Assert.Contains("輸入口數與價格", Control<ListBox>(form, "listBox1").Items.Cast<object>());
                    // No product list has come yet.
                    Control<Button>(form, "btnGetPosition").PerformClick();
                    Application.DoEvents();
                    Assert.Contains("要選商品", Control<ListBox>(form, "listBox1").Items.Cast<object>());
                }
            }
            catch (Exception e)
            {
                failure = e;
            }
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        ui.Join();
        if (failure != null)
            throw failure;
    }
}
