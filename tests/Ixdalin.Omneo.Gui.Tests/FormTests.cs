/*
 * Tests dialogs of the GUI library: the interface selection dialog, the key edit form and the
 * splash screen start. OnSta runs each test body on its own STA thread, waits up to 60 s and
 * rethrows the body's exception with its original stack. ShowAndDo shows a dialog modally, runs
 * the test's steps on it from inside its message loop, and aborts it if the steps leave it open
 * without a result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ixdalin.Omneo.Gui.Tests
{
  public class FormTests
  {
    /// <summary>Runs WinForms code on its own STA thread and rethrows what it threw.</summary>
    static void OnSta(Action action)
    {
      // Exceptions on the STA thread would not reach the test runner, so they are caught here and
      // rethrown after Join.
      Exception error = null;
      var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      Assert.True(thread.Join(60000), "UI thread hung");
      if (error != null)
        ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>Shows the form modally and runs the user's steps once it is on screen.</summary>
    static DialogResult ShowAndDo(Form form, Action<Form> steps)
    {
      Exception error = null;
      // BeginInvoke queues the steps behind Shown, so they run inside ShowDialog's loop with the
      // form on screen.
      form.Shown += (s, e) => form.BeginInvoke(new MethodInvoker(() =>
      {
        try { steps(form); } catch (Exception ex) { error = ex; }
        // Abort closes a dialog that the steps failed in or left open with no result, so
        // ShowDialog always returns. A step that set OK keeps OK.
        if (error != null || form.Visible && form.DialogResult == DialogResult.None)
          form.DialogResult = DialogResult.Abort;
      }));
      DialogResult result = form.ShowDialog();
      if (error != null)
        ExceptionDispatchInfo.Capture(error).Throw();
      return result;
    }

    static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    /// <summary>This machine's interfaces with an address of the family, loopback included.</summary>
    static Dictionary<int, InterfaceData> Nics(AddressFamily family)
    {
      var nics = new Dictionary<int, InterfaceData>();
      foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
      {
        IPInterfaceProperties p = nic.GetIPProperties();
        // Skips interfaces that are down or have no address of the asked family.
        if (nic.OperationalStatus == OperationalStatus.Down || !p.UnicastAddresses.Any(a => a.Address.AddressFamily == family))
          continue;
        int index = p.GetIPv4Properties().Index; // Mono has no GetIPv6Properties; Linux shares one index per interface
        // Keyed by index, so a later interface with the same index replaces the earlier one.
        nics[index] = new InterfaceData(index, nic.Name + " (" + index + ")", p.DnsSuffix);
      }
      return nics;
    }

    [Fact]
    public void NicDialogListsTheInterfacesOfTheChosenIpVersion() => OnSta(() =>
    {
      var ipv4 = Nics(AddressFamily.InterNetwork);
      var ipv6 = Nics(AddressFamily.InterNetworkV6);
      // lo must be among the IPv4 interfaces, or the rest of the test means little.
      Assert.Contains(ipv4.Values, d => d.InterfaceName.StartsWith("lo "));
      using (var dialog = new NICSelectionDialog("Select NIC", "Interface for device discovery", ipv4, ipv6))
      {
        DialogResult result = ShowAndDo(dialog, f =>
        {
          var list = Find<ComboBox>(f, "cbAdapter");
          Assert.Equal(ipv4.Values.Select(d => d.InterfaceName), list.Items.Cast<InterfaceData>().Select(d => d.InterfaceName));
          Assert.True(Find<RadioButton>(f, "rbIPv6").Visible);
          // Switching to IPv6 must refill the list with the IPv6 interfaces, in the dictionary's
          // order.
          dialog.UseIPv6 = true;
          Assert.Equal(ipv6.Keys, list.Items.Cast<InterfaceData>().Select(d => d.InterfaceIndex));
          // Setting -1 must fall back to the first listed interface.
          dialog.SelectedIndex = -1;
          Assert.Equal(ipv6.Keys.First(), dialog.SelectedIndex);
          Find<Button>(f, "btnOK").PerformClick();
        });
        Assert.Equal(DialogResult.OK, result);
        Assert.Equal("Select NIC", dialog.Text);
      }
    });

    [Fact]
    public void PskEditFormRefusesAConfirmationThatDiffersFromTheKey() => OnSta(() =>
    {
      using (var form = new PSKEditForm(new ReadOnlyCollection<string>(new[] { "existing" })))
      {
        DialogResult result = ShowAndDo(form, f =>
        {
          var ok = Find<Button>(f, "m_btnOK");
          Find<TextBox>(f, "m_tbName").Text = "device-1";
          Find<TextBox>(f, "m_tbPassword").Text = "secret";
          Find<TextBox>(f, "m_tbConfirmPW").Text = "secreT";
          // The mismatch turns the confirmation box red while typing.
          Assert.Equal(Color.Red, Find<TextBox>(f, "m_tbConfirmPW").BackColor);
          ok.PerformClick();
          // Lets the click's effects run; the form must stay open with no result.
          Application.DoEvents();
          Assert.True(f.Visible);
          Assert.Equal(DialogResult.None, f.DialogResult);
          Find<TextBox>(f, "m_tbConfirmPW").Text = "secret";
          ok.PerformClick();
        });
        Assert.Equal(DialogResult.OK, result);
        Assert.Equal("device-1", form.Identity);
        Assert.Equal("secret", form.Passphrase);
      }
    });

    /// <summary>
    /// Records the splash form's logo and product name from inside InitializeForm, then refuses to
    /// start by returning false.
    /// </summary>
    sealed class AbortingMainForm : SplashScreenBaseMainForm
    {
      public Image Logo;
      public string ProductName;
      public override event EventHandler<ProgressMessageEventArgs> ProgressMessageEvent;
      public override bool InitializeForm()
      {
        ProgressMessageEvent?.Invoke(this, new ProgressMessageEventArgs("starting"));
        Logo = Find<PictureBox>(SplashScreen.SplashForm, "logoPictureBox").Image;
        ProductName = Find<Label>(SplashScreen.SplashForm, "labelProductName").Text;
        return false;
      }
    }

    [Fact]
    public void SplashScreenShowsItsVisualAndEndsWhenTheMainFormRefusesToStart() => OnSta(() =>
    {
      var main = new AbortingMainForm();
      SplashScreen.RunSplashScreenApplication("Upload Tool", typeof(SplashScreen).Assembly, null, main, 1, new string[0]);
      Assert.IsType<Bitmap>(main.Logo);
      Assert.Equal("Upload Tool", main.ProductName);
      // After the refusal, the splash form is cleared and the main form disposed.
      Assert.Null(SplashScreen.SplashForm);
      Assert.True(main.IsDisposed);
    });
  }
}
