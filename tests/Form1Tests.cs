using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Every test points the desktop at its own folder through XDG_DESKTOP_DIR, which is one value
// for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsFormsApplication1.Tests
{
    /// <summary>
    /// Drives Form1 as the window does: a control is pressed through its Click handler, the timer
    /// applies it, and the test waits for the render flags and reads the file that was written.
    /// The view is 4 by 4 pixels over centre 0 with half-width and half-height 2, number 10, so
    /// pixel (xx, yy) is -2 + xx and -2 + yy in the plane.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        readonly Form1 form = new Form1();
        readonly string folder;

        public Form1Tests()
        {
            string desktop = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            folder = Path.Combine(desktop, "mandelbrot");
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);

            form.Show();
            form.N = 10;
            form.Px = 4;
            form.Py = 4;
            Tick();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }

        void Press(string handler)
        {
            typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }

        void Tick()
        {
            Press("timer1_Tick");
        }

        T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        string Caption(string name)
        {
            return Get<Control>(name).Text;
        }

        object Call(string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Presses the control and waits until the render flags say it is done.
        /// </summary>
        void Run(string handler)
        {
            Press(handler);
            Assert.True(SpinWait.SpinUntil(() => form.iscompleted && !form.isrunning && !form.isrendering, 60000));
        }

        /// <summary>
        /// Reads the one file of that kind in the folder once it has the length its own header
        /// gives (the single renders set their flags before the writer is closed, and Mono refuses
        /// to read a file that is still open for writing), then removes it.
        /// </summary>
        byte[] Take(string pattern, Func<byte[], int> length)
        {
            string path = Directory.GetFiles(folder, pattern).Single();
            byte[] data = null;
            Assert.True(SpinWait.SpinUntil(() =>
            {
                try
                {
                    data = File.ReadAllBytes(path);
                }
                catch (IOException)
                {
                    return false;
                }
                return data.Length >= 8 && data.Length == length(data);
            }, 10000));
            File.Delete(path);
            return data;
        }

        Bitmap Picture(string handler)
        {
            Run(handler);
            return Picture(Take("*.bmp", d => BitConverter.ToInt32(d, 2)));
        }

        static Bitmap Picture(byte[] data)
        {
            Assert.Equal(data.Length, BitConverter.ToInt32(data, 2));
            return new Bitmap(new MemoryStream(data));
        }

        double[] Data(string handler)
        {
            Run(handler);
            byte[] data = Take("*.mandel", d => 8 + 8 * BitConverter.ToInt32(d, 0) * BitConverter.ToInt32(d, 4));
            Assert.Equal(form.Px, BitConverter.ToInt32(data, 0));
            Assert.Equal(form.Py, BitConverter.ToInt32(data, 4));
            return Enumerable.Range(0, (data.Length - 8) / 8).Select(i => BitConverter.ToDouble(data, 8 + 8 * i)).ToArray();
        }

        /// <summary>
        /// Red, green and blue of pixel (xx, yy) in the order it was written: row 0 is the bottom.
        /// </summary>
        static int[] Rgb(Bitmap picture, int xx, int yy)
        {
            Color c = picture.GetPixel(xx, picture.Height - 1 - yy);
            return new int[] { c.R, c.G, c.B };
        }

        static int[] Grey(int value)
        {
            return new int[] { value, value, value };
        }

        [Fact]
        public void StartShowsEverySettingAndTheClock()
        {
            // Only the timer that Form1_Load started brings an edited field to its label.
            form.Cx = 3;
            for (int i = 0; i < 500 && Caption("Centx") != "中心のX座標3"; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.Equal("中心のX座標3", Caption("Centx"));
            Assert.StartsWith(DateTime.Now.Year + "年", Caption("labeltime"));
            Assert.Equal("計算回数10", Caption("Num"));
            Assert.Equal("色の濃さ1", Caption("colorvol"));
            Assert.Equal("0,0", Caption("label2"));
        }

        [Fact]
        public void ArrowsPickTheFieldAndDigitAndStepTheValue()
        {
            Press("Right2_Click");
            Tick();
            Press("Left1_Click");
            Tick();
            Press("Up_Click");
            Tick();

            Assert.Equal("1,-1", Caption("label2"));
            Assert.Equal(10m, form.center_y);
            Assert.Equal("中心のY座標10", Caption("Centy"));

            Press("Left2_Click");
            Tick();
            Press("Left2_Click");
            Tick();
            Press("Right1_Click");
            Tick();
            Press("Down_Click");
            Tick();

            Assert.Equal("指数5", Caption("label4"));
        }

        [Fact]
        public void SetButtonDrawsTheSetItsCaptionNames()
        {
            form.Sx = 1;
            Tick();
            Assert.Equal("マンデルブロ集合モード", Caption("button2"));
            // c = 0 from z0 = 1 stays at 1.
            Assert.Equal(Grey(11), Rgb(Picture("button1_Click"), 2, 2));

            Press("button2_Click");
            Tick();
            Assert.Equal("ジュリア集合モード", Caption("button2"));
            // z0 = 0 with c = 1 runs 0, 1, 2.
            Assert.Equal(Grey(2), Rgb(Picture("button1_Click"), 2, 2));
        }

        [Fact]
        public void ColourButtonCyclesGreyHsvAndHsv2()
        {
            Press("button3_Click");
            Tick();
            Assert.Equal("カラーモード=HSVカラー", Caption("button3"));

            // Count 1 gives hue 1, saturation and value 201.
            Assert.Equal(new int[] { 201, 44, 42 }, Rgb(Picture("button1_Click"), 0, 0));

            Press("button3_Click");
            Tick();
            Assert.Equal("カラーモード=HSVカラー2", Caption("button3"));
            Press("button3_Click");
            Tick();
            Assert.Equal("カラーモード=モノクロ", Caption("button3"));
        }

        [Fact]
        public void FoldingAndSmoothingButtonsToggleAndReachTheNextPicture()
        {
            Press("button8_Click");
            Press("button9_Click");
            Tick();
            Assert.Equal("絶対値", Caption("button8"));
            Assert.Equal("滑らか", Caption("button9"));

            double[] data = Data("button10_Click");
            // Folded, c = -1 - i cycles at 1 + i and never escapes: fraction 1.
            Assert.Equal(12.0, data[1 + 4 * 1]);
            // c = -2 - 2i escapes on step 1, and its step crosses radius 2 at 0.707 of the way:
            // ten halvings find 0.7075.
            Assert.Equal(1.70751953125, data[0]);

            Press("button8_Click");
            Press("button9_Click");
            Tick();
            Assert.Equal("絶対値無し", Caption("button8"));
            Assert.Equal("滑らか無し", Caption("button9"));
        }

        [Fact]
        public void ExportWritesTheSquareSet()
        {
            // Without the folder the render fails, and the program takes the next click.
            Directory.Delete(folder);
            Press("button1_Click");
            Assert.True(SpinWait.SpinUntil(() => !form.isrunning, 10000));
            Directory.CreateDirectory(folder);

            Bitmap picture = Picture("button1_Click");

            Assert.Equal(new Size(4, 4), picture.Size);
            Assert.Equal(Grey(1), Rgb(picture, 0, 0));
            Assert.Equal(Grey(11), Rgb(picture, 2, 2));
        }

        [Fact]
        public void FoldingExportFoldsBeforeEachStep()
        {
            Press("button8_Click");
            Tick();
            Bitmap picture = Picture("button7_Click");

            // Unfolded, c = -1 - i escapes on step 3; folded it never does.
            Assert.Equal(Grey(11), Rgb(picture, 1, 1));
            Assert.Equal(Grey(1), Rgb(picture, 0, 0));

            Press("button3_Click");
            Press("button9_Click");
            form.color_H = 30;
            Tick();
            // Smoothed, c = -2 - 2i keeps its fraction 0.7075: hue (1 + 0.7075) * 30, 51.
            Assert.Equal(new int[] { 201, 177, 42 }, Rgb(Picture("button7_Click"), 0, 0));
        }

        [Fact]
        public void PowerExportUsesTheExponentField()
        {
            // With exponent 6, c = -i runs 0, -i, -1 - i, then -9i; squared it never escapes.
            Assert.Equal(Grey(3), Rgb(Picture("button6_Click"), 2, 1));
        }

        [Fact]
        public void SequenceZoomsAndShiftsEachFramesColours()
        {
            Get<TextBox>("fileName").Text = "seq";
            form.animation_number2 = 7;
            form.animation_numberofsheets = 3;
            form.animation_vol = 0.5m;
            form.animation_start_transition_H = 60;
            Press("button3_Click");
            Tick();
            Run("button4_Click");

            // The centre never escapes: count 11 plus 0.5 gives hue 11, 71 and 131.
            Bitmap[] frames = new[] { "07", "08", "09" }.Select(n => Picture(File.ReadAllBytes(Path.Combine(folder, "seq_000" + n + ".bmp")))).ToArray();
            Assert.Equal(new int[] { 211, 68, 36 }, Rgb(frames[0], 2, 2));
            Assert.Equal(new int[] { 178, 211, 36 }, Rgb(frames[1], 2, 2));
            Assert.Equal(new int[] { 36, 211, 68 }, Rgb(frames[2], 2, 2));
            // Frame 1 spans half the width: its corner is c = -1 - i, count 3, hue 63.
            Assert.Equal(new int[] { 194, 203, 41 }, Rgb(frames[1], 0, 0));

            form.animation_start_transition_H = 0;
            Run("button4_Click");
            Assert.Equal(new int[] { 211, 68, 36 }, Rgb(Picture(File.ReadAllBytes(Path.Combine(folder, "seq_00009.bmp"))), 2, 2));

            // Without the folder the sequence fails, and the program is free again.
            Directory.Delete(folder, true);
            Press("button4_Click");
            Assert.True(SpinWait.SpinUntil(() => !form.isrendering, 10000));
        }

        [Fact]
        public void DataExportWritesCountPlusFraction()
        {
            double[] data = Data("button10_Click");

            Assert.Equal(16, data.Length);
            Assert.Equal(1.5, data[0]);
            Assert.Equal(11.5, data[2 + 4 * 2]);
        }

        [Fact]
        public void PowerDataExportWritesTheSameLayout()
        {
            double[] data = Data("button12_Click");

            Assert.Equal(16, data.Length);
            Assert.Equal(3.5, data[2 + 4 * 1]);

            Press("button9_Click");
            Tick();
            // Smoothed, the step from -1 - i to -9i crosses radius 2 at 0.098 of the way.
            Assert.Equal(3.09814453125, Data("button12_Click")[2 + 4 * 1]);
        }

        [Fact]
        public void ReadBackColoursTheDataWithTheDensity()
        {
            double[] values = { 0.5, 1.5, 10.5, 127.5, 200.5 };
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(folder, "data.mandel"))))
            {
                writer.Write(5);
                writer.Write(1);
                foreach (double v in values)
                {
                    writer.Write(v);
                }
            }
            Get<TextBox>("fileName").Text = "data";

            Bitmap once = Picture("button11_Click");
            form.color_vol = 2;
            Tick();
            Bitmap twice = Picture("button11_Click");

            Assert.Equal(new[] { 0, 1, 10, 127, 200 }, Enumerable.Range(0, 5).Select(x => Rgb(once, x, 0)[0]));
            Assert.Equal(new[] { 1, 3, 21, 0, 146 }, Enumerable.Range(0, 5).Select(x => Rgb(twice, x, 0)[0]));

            // A missing name creates no file and a short file is closed again; neither leaves
            // the program busy.
            Get<TextBox>("fileName").Text = "missing";
            Press("button11_Click");
            Assert.True(SpinWait.SpinUntil(() => !form.isrunning, 10000));
            Assert.False(File.Exists(Path.Combine(folder, "missing.mandel")));

            string path = Path.Combine(folder, "data.mandel");
            File.WriteAllBytes(path, File.ReadAllBytes(path).Take(20).ToArray());
            Get<TextBox>("fileName").Text = "data";
            Press("button11_Click");
            Assert.True(SpinWait.SpinUntil(() => !form.isrunning, 10000));
            new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void ReadBackOfDataExportMatchesTheExportItWasComputedLike()
        {
            Press("button3_Click");
            Press("button8_Click");
            Press("button9_Click");
            form.color_H = 30;
            Tick();
            Bitmap picture = Picture("button7_Click");

            Run("button10_Click");
            Get<TextBox>("fileName").Text = Path.GetFileNameWithoutExtension(Directory.GetFiles(folder, "*.mandel").Single());
            Bitmap read = Picture("button11_Click");

            for (int i = 0; i < 16; i++)
            {
                Assert.Equal(Rgb(picture, i % 4, i / 4), Rgb(read, i % 4, i / 4));
            }
        }

        [Fact]
        public void BmpRowsArePaddedAndTheHeaderGivesTheFileSize()
        {
            // Half-width 2.5 over 5 pixels puts the columns at -2.5, -1.5, -0.5, 0.5 and 1.5.
            form.Px = 5;
            form.Py = 2;
            form.Cxx = 2.5m;
            Tick();
            Run("button1_Click");
            byte[] data = Take("*.bmp", d => 54 + 16 * 2);

            Assert.Equal(0, data[54 + 15]);
            Bitmap picture = Picture(data);
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, Enumerable.Range(0, 5).Select(x => Rgb(picture, x, 0)[0]));
            Assert.Equal(new[] { 1, 11, 11, 5, 2 }, Enumerable.Range(0, 5).Select(x => Rgb(picture, x, 1)[0]));
        }

        [Theory]
        [InlineData(0, 2, "Up_Click", "Centx", "中心のX座標0.01")]
        [InlineData(0, -3, "Up_Click", "Centx", "中心のX座標1000")]
        [InlineData(0, 1, "Down_Click", "Centx", "中心のX座標-0.1")]
        [InlineData(7, 1, "Up_Click", "Num", "計算回数10")]
        public void ArrowStepIsTenToTheMinusDigit(int mode, int digit, string arrow, string label, string caption)
        {
            form.input_mode = mode;
            form.input_digit = digit;
            Press(arrow);
            Tick();

            Assert.Equal(caption, Caption(label));
        }

        [Fact]
        public void TimerAppliesAPressOnceAndHoldsTheViewWhileARenderRuns()
        {
            Press("Up_Click");
            Tick();
            Tick();
            Assert.Equal(1m, form.center_x);

            form.isrunning = true;
            Press("Up_Click");
            Tick();
            Assert.Equal(1m, form.Cx);
            Assert.Equal(1m, form.center_x);

            form.isrunning = false;
            Tick();
            Assert.Equal(2m, form.center_x);
        }

        [Fact]
        public void HsvWrapsAndHsv2Folds()
        {
            Func<string, double, double, double, double[]> hsv = (m, h, s, v) => (double[])Call(m, h, s, v);

            Assert.Equal(new double[] { 100, 200, 0 }, hsv("HSV", 90, 255, 200));
            Assert.Equal(new double[] { 90, 90, 90 }, hsv("HSV", 0, 0, 90));
            Assert.Equal(hsv("HSV", 330, 255, 200), hsv("HSV", -30, 255, 200));
            Assert.Equal(hsv("HSV", 5, 255, 200), hsv("HSV", 725, 255, 200));
            Assert.Equal(hsv("HSV", 0, 44, 246), hsv("HSV", 0, 300, -10));

            Assert.Equal(hsv("HSV2", 0, 212, 211.5), hsv("HSV2", 0, 300, 300));
            Assert.Equal(hsv("HSV2", 0, 88, 255), hsv("HSV2", 0, -600, 256));
        }

        [Theory]
        [InlineData(7, 3, "007")]
        [InlineData(12345, 3, "12345")]
        [InlineData(-5, 3, "00-5")]
        public void ExToStringPadsWithZeros(int number, int keta, string text)
        {
            Assert.Equal(text, Call("Ex_to_string", number, keta));
        }
    }
}
