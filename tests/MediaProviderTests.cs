/*
 * Each test gets a new instance of this class, as xUnit does, so every test starts with a freshly
 * composed and started plug-in, an empty output log and a form showing it. Tests drive the plug-in
 * only through SelectUnit and through child controls found by name, pumping window messages after
 * each step. They then check renderer Tag, Visible and Parent alongside the printed call lines.
 * Anything that may raise a modal dialog runs under Dialogs, so the test cannot hang and can
 * assert how many appeared.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alredor.Ssm.Common.Types.Units;
using Alredor.Ssm.Sdk.Extension.Services;
using Alredor.Ssm.Sdk.Samples.MediaProvider;
using Xunit;

// The plug-in composed, started and shown as the example host does it; what it sent is read from
// the lines the stand-in media service prints.
public class MediaProviderTests : IDisposable
{
    /// <summary>
    /// Holds every console line since construction, so tests pick calls by position, as in
    /// Lines().Skip(5).
    /// </summary>
    private readonly StringWriter output = new StringWriter();
    private readonly ExtensionMediaService service = new ExtensionMediaService();
    private readonly MediaProvider plugin = new MediaProvider();
    private readonly Form form = new Form();
    private readonly int startDialogs;

    public MediaProviderTests()
    {
        // Console.SetOut is process-wide; each test's constructor points it at that test's own
        // writer.
        Console.SetOut(output);
        CompositionContainer container = new CompositionContainer();
        container.ComposeExportedValue(service);
        container.ComposeParts(plugin);
        // Start runs under Dialogs because it opens a modal dialog that would otherwise block; the
        // count is kept for the first test.
        startDialogs = Dialogs(plugin.Start);
        plugin.Dock = DockStyle.Fill;
        form.Controls.Add(plugin);
        form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        form.Dispose();
    }

    // Runs the action and closes every message box it brings up, counting them.
    private static int Dialogs(Action action)
    {
        int count = 0;
        // This Windows Forms timer ticks on the UI thread only while a message loop runs, so its
        // ticks arrive from inside the modal loop of a dialog that the action opened.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            // The list is copied with ToList first because closing a form removes it from
            // OpenForms during the loop.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                count++;
                dialog.Close();
            }
        };
        timer.Start();
        action();
        // Disposing stops the timer, so no later tick closes a form after the action has returned.
        timer.Dispose();
        return count;
    }

    private T Find<T>(string name) where T : Control
    {
        // The search covers all nested children, and Single makes a missing or duplicated name
        // fail the test.
        return (T)plugin.Controls.Find(name, true).Single();
    }

    private PictureBox Renderer(int number)
    {
        return Find<PictureBox>("PicVideoRender" + number);
    }

    private SsmCamera Select(Guid unitId)
    {
        // A plain SsmUnit makes no media call (see the second test), so selections are made as
        // cameras.
        SsmCamera camera = new SsmCamera { UnitId = unitId };
        plugin.SelectUnit(camera);
        Application.DoEvents();
        return camera;
    }

    private int Press(string button, int videoNumber)
    {
        Find<ComboBox>("ComboVideoIndex").SelectedIndex = videoNumber - 1;
        // A count of zero means the plug-in raised no dialog for the press.
        int dialogs = Dialogs(Find<Button>(button).PerformClick);
        Application.DoEvents();
        return dialogs;
    }

    private string[] Lines()
    {
        return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void StartShowsTheSampleNoticeThenFreesEveryRenderer()
    {
        // Tag 0 marks a renderer that holds no video handle.
        Assert.Equal(1, startDialogs);
        Assert.All(Enumerable.Range(1, 4), n => Assert.Equal(0, Renderer(n).Tag));
    }

    [Fact]
    public void CamerasFillRenderersInOrderAndAFifthReusesTheFourth()
    {
        // An empty id on a camera still reaches ShowVideo, which answers 0, while the plain unit
        // prints nothing, hence exactly one line.
        Select(Guid.Empty);
        plugin.SelectUnit(new SsmUnit { UnitId = Guid.NewGuid() });
        Assert.EndsWith(", " + Guid.Empty + ", True) = 0", Assert.Single(Lines()));
        Assert.Equal(0, Renderer(1).Tag);
        Assert.False(Renderer(1).Visible);

        for (int n = 1; n <= 4; n++)
        {
            Select(Guid.NewGuid());
            Assert.Equal(n, Renderer(n).Tag);
            Assert.True(Renderer(n).Visible);
        }
        Guid fifth = Select(Guid.NewGuid()).UnitId;
        Assert.Equal(new[] { "CloseVideo(4)", "ShowVideo(" + Renderer(4).Handle + ", " + fifth + ", True) = 5" }, Lines().Skip(5));
        Assert.Equal(5, Renderer(4).Tag);

        // An empty id now closes handle 5 and leaves renderer 4 at 0 and hidden, so the sixth
        // camera takes the free renderer 4 with no further CloseVideo.
        Select(Guid.Empty);
        Assert.Equal(0, Renderer(4).Tag);
        Assert.False(Renderer(4).Visible);
        Guid sixth = Select(Guid.NewGuid()).UnitId;
        Assert.Equal(new[] { "CloseVideo(5)", "ShowVideo(" + Renderer(4).Handle + ", " + Guid.Empty + ", True) = 0", "ShowVideo(" + Renderer(4).Handle + ", " + sixth + ", True) = 6" }, Lines().Skip(7));
    }

    [Fact]
    public void OneVideoFillsThePanelAndTwoMakeTheGrid()
    {
        Control videoPanel = Find<SplitContainer>("SplitterPtzAndVideo").Panel2;
        Control grid = Find<SplitContainer>("SplitterVideo1");
        Select(Guid.NewGuid());
        // One video sits directly in the panel with the grid hidden; a second moves both renderers
        // into the grid, and closing one moves the other back.
        Assert.Same(videoPanel, Renderer(1).Parent);
        Assert.False(grid.Visible);

        Select(Guid.NewGuid());
        Assert.Same(Find<SplitContainer>("SplitterVideo2").Panel1, Renderer(1).Parent);
        Assert.Same(Find<SplitContainer>("SplitterVideo3").Panel1, Renderer(2).Parent);
        Assert.True(grid.Visible);

        Press("BtnCloseVideo", 1);
        Assert.Same(videoPanel, Renderer(2).Parent);
        Assert.False(grid.Visible);
    }

    [Fact]
    public void PtzButtonsSendToTheCameraOfTheChosenVideo()
    {
        Select(Guid.NewGuid());
        Guid camera = Select(Guid.NewGuid()).UnitId;
        // Pressing without choosing a video, and pressing on empty video 3, each raise one dialog
        // and send nothing, so only the two ShowVideo lines exist.
        Assert.Equal(1, Dialogs(Find<Button>("BtnMoveUp").PerformClick));
        Assert.Equal(1, Press("BtnMoveUp", 3));
        Assert.Equal(2, Lines().Length);

        string[] buttons = { "BtnMoveUp", "BtnMoveDown", "BtnMoveLeft", "BtnMoveRight", "BtnZoomIn", "BtnZoomOut", "BtnStop", "BtnGoHome" };
        string[] sent = { "UP, 100", "DOWN, 100", "LEFT, 100", "RIGHT, 100", "ZOOM_IN, 100", "ZOOM_OUT, 100", "STOP, 0", "HOME, 0" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Moves and zooms send 100, and stop and home send 0, all to the camera shown in video
            // 2.
            Assert.Equal(0, Press(buttons[i], 2));
            Assert.Equal("PerformPtzAction(" + camera + ", PTZ_CMD_CONTINUOUS, PTZ_ACT_" + sent[i] + ") = EV_RES_CODE_OK", Lines().Last());
        }

        service.CloseVideo(2);
        // After the service closes handle 2 directly, the plug-in still sends, the service answers
        // FAIL, and one dialog follows.
        Assert.Equal(1, Press("BtnMoveUp", 2));
        Assert.EndsWith("= EV_RES_CODE_FAIL", Lines().Last());
    }

    [Fact]
    public void PresetTakesOnlyAWholeNumber()
    {
        Guid camera = Select(Guid.NewGuid()).UnitId;
        TextBox box = Find<TextBox>("TxtPresetIndex");
        // An empty preset box is refused with a dialog; focusing it leaves it empty, and it is
        // still refused.
        Assert.Equal(1, Press("BtnMoveToPreset", 1));

        box.Focus();
        Application.DoEvents();
        Assert.Equal(string.Empty, box.Text);
        Assert.Equal(1, Press("BtnMoveToPreset", 1));

        // OnKeyPress is protected, so it is called through reflection to run the box's key
        // handling without a keyboard.
        MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
        box.Text = "1";
        foreach (char key in "7a.\b")
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            keyPress.Invoke(box, new object[] { e });
            // Digits, a first point and backspace pass; a letter is marked Handled, which drops
            // it.
            Assert.Equal(key == 'a', e.Handled);
        }
        box.Text = "1.";
        KeyPressEventArgs secondPoint = new KeyPressEventArgs('.');
        keyPress.Invoke(box, new object[] { secondPoint });
        Assert.True(secondPoint.Handled);

        box.Text = "1.5";
        // A fraction is refused with a dialog and sends nothing, leaving only the ShowVideo line.
        Assert.Equal(1, Press("BtnMoveToPreset", 1));
        Assert.Single(Lines());
        box.Text = "12";
        Assert.Equal(0, Press("BtnMoveToPreset", 1));
        Assert.Equal("PerformPtzAction(" + camera + ", PTZ_CMD_PRESET, PTZ_ACT_PRESET, 12) = EV_RES_CODE_OK", Lines().Last());
    }

    [Fact]
    public void CloseFreesTheChosenRenderer()
    {
        Select(Guid.NewGuid());
        Select(Guid.NewGuid());
        Assert.Equal(0, Press("BtnCloseVideo", 1));
        Assert.Equal("CloseVideo(1)", Lines().Last());
        Assert.False(Renderer(1).Visible);
        Select(Guid.NewGuid());
        // The third camera goes into the freed renderer 1 rather than renderer 3.
        Assert.Equal(3, Renderer(1).Tag);
        Assert.True(Renderer(1).Visible);
    }

    [Fact]
    public void StopClosesEveryRendererAndForgetsTheCameras()
    {
        Select(Guid.NewGuid());
        Select(Guid.NewGuid());
        plugin.Stop();
        // Stop closes all four renderers in order, sending 0 for those that never held a video.
        Assert.Equal(new[] { "CloseVideo(1)", "CloseVideo(2)", "CloseVideo(0)", "CloseVideo(0)" }, Lines().Skip(2));
        Assert.Equal(0, Press("BtnMoveUp", 1));
        // After Stop, a press on video 1 raises no dialog and sends nothing, leaving two opens and
        // four closes.
        Assert.Equal(6, Lines().Length);
    }
}
