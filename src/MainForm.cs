/*
 * Builds the window: a monitor tab with status text and two rolling charts, a curve tab editing
 * the duty curve in a grid, and an advanced tab generated from AppConfig fields by reflection. A
 * Windows Forms timer calls FanController.Poll on the UI thread and then refreshes the status and
 * charts; the tray menu pauses, resumes or exits, and closing the window only hides it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ChromeboxFanControl.Properties.Resources;

namespace ChromeboxFanControl;

/// <summary>The window with its three tabs and the tray icon; its timer runs the control loop.</summary>
class MainForm : Form
{
    /// <summary>
    /// The controller gets this same instance, so a saved curve or advanced setting takes effect on
    /// its next poll without rebuilding it.
    /// </summary>
    readonly AppConfig _cfg = AppConfig.LoadMerged();
    readonly FanController _ctl;
    /// <summary>
    /// Ticks at once at the default 100 ms; Tick then sets PollIntervalMs on every tick, which also
    /// applies a newly saved interval.
    /// </summary>
    readonly Timer _timer = new() { Enabled = true };
    readonly DateTime _start = DateTime.Now;
    readonly Label _status = new() { Text = StatusStarting, Dock = DockStyle.Top, Height = 40 };
    readonly LineChart _tempChart = new(ChartTime, ChartTemp + " / " + ChartDuty, LegendCelsius, LegendDuty) { Dock = DockStyle.Top, Height = 250 };
    readonly LineChart _rpmChart = new(ChartTime, ChartRpm, ChartRpm), _curveChart = new(CurveChartTemp, CurveChartDuty, "");
    readonly DataGridView _grid = new() { Dock = DockStyle.Left, Width = 250, Columns = { { "", GridColTemp }, { "", GridColDuty } } };
    readonly TableLayoutPanel _advanced = new() { Dock = DockStyle.Fill, ColumnCount = 2 };
    public MainForm()
    {
        Text = AppTitle;
        Size = new(760, 560);
        _ctl = new(_cfg);
        ShowCurve(_cfg.Curve);
        // Passing null leaves the edited rows in place and redraws the chart from whatever parses
        // in the grid.
        _grid.CellValueChanged += (s, e) => ShowCurve(null);
        Field(LblEctoolPath, "EctoolPath");
        Field(LblPollInterval, "PollIntervalMs");
        Field(LblRpmEvery, "RpmEveryN");
        Field(LblFanRpmArgs, "FanRpmArgs");
        Field(LblFanDutyArgs, "FanDutyArgs");
        Field(LblAutoFanArgs, "AutoFanArgs");
        Field(LblTempSource, "TempSource", Enum.GetValues(typeof(CpuTempAggregation)).Cast<object>().ToArray());
        Field(LblFailCount, "FailCount");
        Field(LblFailPct, "FailSafePercent");
        Field(LblFailStrategy, "FailSafeUseAutoFan");
        Field(LblChartMin, "ChartMinutes");
        Field(LblChartPoints, "ChartPoints");
        Field(LblRampUpSteps, "RampUpSteps");
        Field(LblRampUpMinDeltaPercent, "RampUpMinDeltaPercent");
        Field(LblLanguage, "Language", new object[] { "auto", "en", "zh-Hans", "zh-Hant" }, LangAuto, LangEn, LangZhHans, LangZhHant);
        _advanced.Controls.Add(Button(BtnSaveAdvanced, SaveAdvanced));
        // Only this button copies the grid into Curve; Restore Default merely refills the grid
        // until it is saved here.
        var saveApply = Button(BtnSaveApply, () => { _cfg.Curve = GridCurve(); _cfg.Save(); Say(MsgSaved); });
        // Docking is laid out from the last added control, so the status label takes the top, the
        // temperature chart sits below it and the RPM chart fills the rest; the same order stacks
        // the two buttons at the curve tab's bottom.
        Controls.Add(new TabControl
        {
            Dock = DockStyle.Fill,
            TabPages =
            {
                new TabPage(TabMonitor) { Controls = { _rpmChart, _tempChart, _status } },
                new TabPage(TabCurve) { Controls = { _curveChart, _grid, saveApply, Button(BtnRestoreDefault, () => ShowCurve(new AppConfig().Curve)) } },
                new TabPage(TabAdvanced) { Controls = { _advanced } },
            },
        });
        var tray = new NotifyIcon { Icon = SystemIcons.Application, Text = AppTitle, Visible = true, ContextMenuStrip = new() };
        var menu = tray.ContextMenuStrip.Items;
        menu.Add(TrayOpen, null, (s, e) => Show());
        // Stopping the timer first keeps a tick from overriding automatic control; Resume lets the
        // next poll set the duty again.
        menu.Add(TrayPause, null, (s, e) => { _timer.Stop(); _ctl.Pause(); _status.Text = StatusPaused; });
        menu.Add(TrayResume, null, (s, e) => _timer.Start());
        menu.Add(TrayAbout, null, (s, e) => Say(AboutMessage));
        // Automatic control is requested before exiting so the fan is not left at the last set
        // duty, and hiding the icon removes it from the tray.
        menu.Add(TrayExit, null, (s, e) => { _ctl.Pause(); tray.Visible = false; Application.Exit(); });
        _timer.Tick += (s, e) => Tick();
        // Only a user close is cancelled, turning it into hide-to-tray; Application.Exit and other
        // close reasons go through.
        FormClosing += (s, e) => { e.Cancel = e.CloseReason == CloseReason.UserClosing; Hide(); };
    }
    void Tick()
    {
        _ctl.Poll();
        _timer.Interval = _cfg.PollIntervalMs;
        _status.Text = $"{(_ctl.FailSafe ? StatusFailSafe : StatusRunning)}\n{LabelTemp} {_ctl.Temp:0.#} {LegendCelsius}   {LabelTargetDuty} {_ctl.Target} %   {LabelRpm} {_ctl.Rpm}";
        var x = (float)(DateTime.Now - _start).TotalSeconds;
        _tempChart.Add(x, _cfg, _ctl.Temp, _ctl.Duty);
        _rpmChart.Add(x, _cfg, _ctl.Rpm);
    }
    /// <summary>Fills the grid with a given curve, then draws the grid's.</summary>
    void ShowCurve(SortedDictionary<int, int> curve)
    {
        if (curve != null) _grid.Rows.Clear();
        foreach (var p in curve ?? new()) _grid.Rows.Add(p.Key, p.Value);
        _curveChart.Points[0] = (curve ?? GridCurve()).Select(p => new PointF(p.Key, p.Value)).ToList();
        _curveChart.Invalidate();
    }
    SortedDictionary<int, int> GridCurve()
    {
        var curve = new SortedDictionary<int, int>();
        foreach (DataGridViewRow r in _grid.Rows)
            if (int.TryParse($"{r.Cells[0].Value}", out var t) && int.TryParse($"{r.Cells[1].Value}", out var d)) curve[t] = d;
        return curve;
    }
    void Field(string label, string name, object[] values = null, params string[] names)
    {
        // Reads the current value by field name; the input's Name is set to that name so
        // SaveAdvanced can write it back.
        var value = typeof(AppConfig).GetField(name).GetValue(_cfg);
        var input = values != null ? new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Tag = values }
            : value is int i ? new NumericUpDown { Minimum = 1, Maximum = 100000, Value = i }
            : value is bool b ? new CheckBox { Text = ChkFailAuto, Checked = b } : (Control)new TextBox { Text = $"{value}" };
        if (input is ComboBox combo)
        {
            combo.Items.AddRange(names.Length > 0 ? names : values);
            // Tag keeps the underlying values so the list can show display names; a stored value
            // not in values selects the first entry.
            combo.SelectedIndex = Math.Max(0, Array.IndexOf(values, value));
        }
        input.Name = name;
        input.Width = 250;
        _advanced.Controls.Add(new Label { Text = label, AutoSize = true });
        _advanced.Controls.Add(input);
    }
    void SaveAdvanced()
    {
        var fields = _advanced.Controls;
        var error = fields["FanRpmArgs"].Text.Trim() == "" ? ErrRpmArgsEmpty : fields["AutoFanArgs"].Text.Trim() == "" ? ErrAutoFanArgsEmpty : null;
        if (error != null)
        {
            Say(error);
            return;
        }
        var language = _cfg.Language;
        foreach (Control c in fields)
            typeof(AppConfig).GetField(c.Name)?.SetValue(_cfg, c is ComboBox b ? ((object[])b.Tag)[b.SelectedIndex]
                : c is NumericUpDown n ? (int)n.Value : c is CheckBox k ? k.Checked : c.Text);
        // Saves the whole config, including Curve as last applied, not unsaved grid edits.
        _cfg.Save();
        Say(MsgSaved + (language == _cfg.Language ? "" : "\n" + MsgRestartToApplyLanguage));
    }
    static void Say(string text) => MessageBox.Show(text, AppTitle);
    static Button Button(string text, Action click)
    {
        // UseMnemonic false shows an & in the text literally instead of treating it as an
        // access-key marker.
        var button = new Button { Text = text, Dock = DockStyle.Bottom, UseMnemonic = false };
        button.Click += (s, e) => click();
        return button;
    }
}

/// <summary>A GDI+ line chart, as Mono's DataVisualization chart throws on ChartAreas.Add.</summary>
class LineChart : Control
{
    static readonly Pen[] Lines = { new(Color.OrangeRed, 2), new(Color.SteelBlue, 2) };
    public readonly List<PointF>[] Points = { new(), new() };
    readonly string[] _titles;
    /// <summary>Titles of the x and y axes, then a legend a series.</summary>
    public LineChart(params string[] titles)
    {
        _titles = titles;
        ResizeRedraw = true;
        BackColor = Color.White;
        Dock = DockStyle.Fill;
    }
    /// <summary>Keeps the last ChartMinutes of samples, at most ChartPoints.</summary>
    public void Add(float x, AppConfig cfg, params float?[] ys)
    {
        for (var i = 0; i < ys.Length; i++)
        {
            if (ys[i] != null) Points[i].Add(new(x, ys[i].Value));
            // Drops samples older than ChartMinutes: with 5 minutes and x = 400 s, points before
            // 100 s go; then only the last ChartPoints remain.
            Points[i].RemoveAll(p => p.X < x - cfg.ChartMinutes * 60);
            Points[i].RemoveRange(0, Math.Max(0, Points[i].Count - cfg.ChartPoints));
        }
        Invalidate();
    }
    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        // DefaultIfEmpty supplies one (0, 0) point so Min and Max do not throw before any data
        // arrives.
        var all = Points.SelectMany(p => p).DefaultIfEmpty().ToList();
        // x1 and y1 are kept at least one unit above their base so the scaling never divides by
        // zero; the y axis always starts at 0.
        float x0 = all.Min(p => p.X), x1 = Math.Max(all.Max(p => p.X), x0 + 1), y1 = Math.Max(all.Max(p => p.Y), 1);
        g.DrawString($"{_titles[1]}: 0 – {y1:0}      {_titles[0]}: {x0:0} – {x1:0}", Font, Brushes.Black, 4, 4);
        for (var i = 0; i < _titles.Length - 2; i++)
        {
            g.DrawString(_titles[i + 2], Font, Lines[i].Brush, Width - 80, 4 + 14 * i);
            if (Points[i].Count > 1)
                g.DrawLines(Lines[i], Points[i].Select(p => new PointF(10 + (p.X - x0) / (x1 - x0) * (Width - 20), Height - 10 - p.Y / y1 * (Height - 45))).ToArray());
        }
    }
}
