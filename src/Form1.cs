/*
 * Renders escape-time fractals into files in a mandelbrot folder on the desktop: the square step
 * z² + c, or a polar power z^POW + c. Output is a 24-bit bitmap, a numbered bitmap sequence, or a
 * raw data file that can be coloured later. Button handlers either raise flags or start one
 * background task at a time, guarded by isrunning and isrendering. A 10 ms timer uses the arrow
 * flags to edit the value chosen by input_mode, copies edited values into the render fields while
 * idle, and redraws every caption and the progress from pct. Each renderer walks the pixels row by
 * row, maps each one to a complex point and counts steps until |z| reaches 2 or the count passes
 * number. It can then refine the escape by bisection and turns the count into grey or HSV colour,
 * or stores it as a double. The tasks share the orbit fields xn, yn, xn1 and yn1, and the progress
 * fields that the timer reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Holds every setting, every renderer and the whole UI in one form. Settings are public
    /// fields: the timer edits them on the UI thread, and the background tasks read them per pixel.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// center_x and center_y are the middle of the view, and width_m and height_m are half its
        /// extent, since a pixel maps to center − half + half·2·index/size. With center 0,
        /// half-width 2 and 100 pixels, column 0 lands on −2, column 50 on 0 and column 99 on 1.96.
        /// x_start and y_start are the fixed complex value, used either as the orbit start or as
        /// the added constant, depending on ismandel.
        /// </summary>
        public Decimal center_x = 0, center_y = 0, width_m = 1, height_m = 1, x_start = 0, y_start = 0;

        /// <summary>
        /// Set while the sequence export runs, and cleared when it ends or faults. Every start
        /// button, and every edit except the colour mode button, checks it together with isrunning.
        /// </summary>
        public bool isrendering = false;
        /// <summary>
        /// Column and row of the pixel being computed. The render tasks write them and the timer
        /// shows them in label5.
        /// </summary>
        public int Pix = 0, Piy = 0;
        public float rotation_1 = 0;
        /// <summary>
        /// Image size for the next render, copied by the timer from Px and Py while idle. The tasks
        /// copy these into width and height when they start.
        /// </summary>
        public int height_px = 100, width_px = 100;//画像の大きさ(ドットの数)
        public decimal this_x = 0, this_y = 0;//z0の値
        /// <summary>
        /// Step limit. The escape loop breaks once the count exceeds it, so a point that never
        /// escapes ends with number + 1, which is 1001 at the default.
        /// </summary>
        public int number = 1000;//計算回数
        /// <summary>
        /// Orbit state shared by all renderers: xn, yn is the current point and xn1, yn1 the next
        /// one. After a pixel's loop, xn1 and yn1 still hold its last computed step, which the
        /// smoothing in button7, button10 and button12 tests.
        /// </summary>
        public decimal xn = 0, yn = 0, xn1 = 0, yn1 = 0;

        /// <summary>
        /// Size of the image being written. It is set from width_px and height_px, or from a loaded
        /// data file, at the start of each task, and feeds the header, the loops, the padding and
        /// pct.
        /// </summary>
        public int width = 16, height = 16;

        /// <summary>
        /// Fraction of pixels done. It is computed from the index of the pixel just written, so it
        /// runs from 0 up to (w·h − 1)/(w·h); a 100×100 image ends at 99.990 on the display.
        /// </summary>
        public float pct = 0;

        /// <summary>
        /// Cleared when a task starts and set when its last pixel is written.
        /// </summary>
        public bool iscompleted = false;

        /// <summary>
        /// Current local time, refreshed on every tick. The single-image and data exports build
        /// file names from these numbers without zero padding, while labeltime shows them padded.
        /// </summary>
        public int milliseconds = 0, seconds = 0, minutes = 0, hours = 0, day = 0, month = 0, year = 0;

        /// <summary>
        /// Set while a single image, a data export or a data load runs, and cleared at its end or
        /// by the fault continuation.
        /// </summary>
        public bool isrunning = false;
        /// <summary>
        /// color_vol is the edited colour density and color_vol2 the applied copy. Every bitmap
        /// writer multiplies the count by color_vol2 and truncates, so at 0.5 a count of 37 becomes
        /// 18.
        /// </summary>
        public float color_vol = 0;
        public float color_vol2 = 1;

        /// <summary>
        /// Working values of the power renderers: R is |z| raised to POW, rotation2 is the argument
        /// of z, and POW is the exponent, edited with input_mode −1.
        /// </summary>
        double R = 0;
        double rotation2 = 0;
        double POW = 6;

        /// <summary>
        /// When false, each pixel gives the constant added at each step and the orbit starts at
        /// x_start, y_start, which draws the parameter plane. When true, each pixel gives the start
        /// point and x_start, y_start is the constant.
        /// </summary>
        public bool ismandel = false;

        public bool mainasu = false;

        /// <summary>
        /// input_mode picks the value that Up and Down change. −1 is POW; 0 to 10 are the view,
        /// rotation, step limit, pixel size and colour density; 11 to 16 are the colour settings;
        /// 17 to 25 are the sequence settings. input_digit sets the step as 10 to the power
        /// −input_digit.
        /// </summary>
        public int input_mode = 0;
        public int input_digit = 0;

        /// <summary>
        /// Values being edited. While no task runs, the timer copies them into center_x, center_y,
        /// width_m, height_m, x_start, y_start, rotation_1, number, height_px and width_px, so
        /// edits made during a render wait until it ends.
        /// </summary>
        public Decimal Cx = 0;
        public Decimal Cy = 0;
        public Decimal Cxx = 2;
        public Decimal Cyy = 2;
        public Decimal Sx = 0;
        public Decimal Sy = 0;
        public float R1 = 0;
        public int N = 100;
        public int Px = 100;
        public int Py = 100;

        //色設定
        public double start_color_H = 0, start_color_S = 200, start_color_V = 200;
        /// <summary>
        /// start_color_* are offsets and color_H, color_S, color_V are rates. The HSV modes give
        /// each channel count·rate + offset, so count 10 with rate 1 and offset 200 asks for 210.
        /// </summary>
        public double color_H = 1, color_S = 1, color_V = 1;

        //ボタン設定
        public bool right1 = false;
        /// <summary>
        /// Flags raised by the arrow buttons and consumed by the next timer tick. Several clicks
        /// between two ticks count as one.
        /// </summary>
        public bool right2 = false;
        public bool left1 = false;
        public bool left2 = false;
        public bool up = false;
        public bool down = false;

        /// <summary>
        /// 0 is grey, 1 is HSV with wrapping, 2 is HSV with reflecting; button3 cycles through
        /// them.
        /// </summary>
        public int color_mode = 0;
        

        //連番書き出し設定
        public decimal animation_vol = 1;
        /// <summary>
        /// Sequence settings: the frame count, the per-frame shifts of the colour offsets and
        /// rates, the current frame (animation_number), the first file number (animation_number2),
        /// and, just above, animation_vol, the size factor per frame.
        /// </summary>
        public int animation_numberofsheets = 100;
        public double animation_start_transition_H = 0, animation_start_transition_S = 0, animation_start_transition_V = 0;
        public double animation_transition_H = 0, animation_transition_S = 0, animation_transition_V = 0;
        public int animation_number = 0;
        public int animation_number2 = 0;
        /// <summary>
        /// Base name of sequence files, kept in step with the text box. FileNumber is the padded
        /// number of the current frame.
        /// </summary>
        public string FileName = "default";
        public string FileNumber = "00000";


        /// <summary>
        /// is_absolute 1 folds the point into the first quadrant by taking absolute values of x and
        /// y before each step, in every escape loop except button1's. is_smooth 1 turns on the
        /// escape refinement.
        /// </summary>
        public int is_absolute = 0;
        public int is_smooth = 0;


        public Form1()
        {
            // Builds the controls. The timer only starts on Load.
            InitializeComponent();
        }

        /// <summary>
        /// Renders one image of z² + c to a timestamped bitmap. is_absolute and is_smooth are not
        /// read here, and the colour comes from the step count alone.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Only one task runs at a time. Both flags are checked because the sequence export
            // uses isrendering instead of isrunning.
            if (isrunning == false && isrendering == false)
            {
                iscompleted = false;
                // Rendering runs on a pool thread so the form keeps responding. isrunning is set
                // before the task starts, so a second click starts no second render, and the timer
                // and the toggle buttons read it to hold settings steady. A task that throws, as
                // when the output folder is missing, clears it again.
                isrunning = true;
                var task = Task.Factory.StartNew(() =>
                {
                    string str;
 
                    // The file goes into the mandelbrot folder on the desktop, named from the time
                    // the timer last stored. FileMode.Create replaces a file of the same name.
                    str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
    + "\\mandelbrot\\" + year + "-" + month + "-" + day + "-" + hours + "-" + minutes + "-" + seconds + "-" + milliseconds + ".bmp";

                    using (System.IO.FileStream fs = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                    {
                        // Header values of a 54-byte bitmap: a 14-byte file header plus a 40-byte
                        // info header, after which the pixel data begins.
                        int file_size = 0;
                        short reserved1 = 0, reserved2 = 0;
                        int start_add = 54, info_data_size = 40;

                        // One plane, 24 bits per pixel stored as blue, green and red bytes, and no
                        // compression.
                        short planes = 1;
                        short bits_per_pixel = 24;
                        int compression_mode = 0;
                        // 3780 pixels per metre is about 96 dots per inch. The image size takes
                        // 3780 as well; readers of an uncompressed bitmap work the size out from
                        // the width and height.
                        int image_size = 3780;
                        int pixels_per_metre_y = 3780;
                        int pixels_per_metre_x = 3780;
                        int colors_used = 0, important_colors = 0;

                        // The size is taken once at the start, and the timer changes width_px and
                        // height_px only while idle, so it stays fixed for the whole image.
                        height = height_px;
                        width = width_px;

                        // These locals hide the class fields of the same name. They hold this
                        // pixel's constant or start point, whichever the pixel does not supply.
                        decimal this_x = 0, this_y = 0;
                        // Step count of the current pixel. It is reset to 0 after the pixel's
                        // colour is chosen, because it is declared once per image.
                        int counter_1 = 0;

                        byte red = 0, green = 0, blue = 0;


                        //データの大きさを計算する
                        // Each row of 3-byte pixels is padded with width % 4 zero bytes, so its
                        // length is a multiple of 4: 101 pixels take 303 + 1 bytes.
                        file_size = start_add + (width * 3 + width % 4) * height;


                        // Removes a test.bmp in the working directory if there is one; File.Delete
                        // raises no error when the file is absent.
                        System.IO.File.Delete("test.bmp");


                        //ヘッダを書き込む
                        bw.Write(System.Text.Encoding.ASCII.GetBytes("BM"));//ビットマップデータかどうか
                        bw.Write(file_size);//このファイルの大きさ
                        bw.Write(reserved1);//0バイトデータ
                        bw.Write(reserved2);//0バイトデータ
                        bw.Write(start_add);//このデータが始まるまでの大きさ

                        //ヘッダ情報を書き込む
                        bw.Write(info_data_size);//ここのデータの大きさ
                        bw.Write(width);//画像内の横ドット数
                        // A positive height marks a bottom-up bitmap. Row yy 0, which maps to the
                        // smallest y, therefore becomes the bottom row of the picture, and y grows
                        // upward as on a plot.
                        bw.Write(height);//画像内の縦ドット数
                        bw.Write(planes);
                        bw.Write(bits_per_pixel);
                        bw.Write(compression_mode);
                        bw.Write(image_size);
                        bw.Write(pixels_per_metre_x);
                        bw.Write(pixels_per_metre_y);
                        bw.Write(colors_used);
                        bw.Write(important_colors);

                        //情報を書き込む
                        for (int yy = 0; yy < height; yy++)
                        {
                            for (int xx = 0; xx < width; xx++)
                            {

                                Pix = xx;
                                Piy = yy;

                                // Column and row map linearly onto center ± half (see center_x for
                                // a worked case). The two branches differ only in which of z and c
                                // the pixel supplies.
                                if (ismandel == false)
                                {
                                    this_x = center_x - width_m + width_m * 2 * xx / width;
                                    this_y = center_y - height_m + height_m * 2 * yy / height;

                                    xn = x_start;
                                    yn = y_start;
                                }

                                if (ismandel == true)
                                {
                                    xn = center_x - width_m + width_m * 2 * xx / width;
                                    yn = center_y - height_m + height_m * 2 * yy / height;

                                    this_x = x_start;
                                    this_y = y_start;
                                }


                                // Escape test |z|² < 4, that is |z| < 2. A point that starts
                                // outside never enters the loop and keeps count 0; one that never
                                // escapes stops once the count passes number.
                                while (xn * xn + yn * yn < 4)
                                {

                                    // (x + iy)² + c written out: real part x² − y², imaginary part
                                    // 2xy. Both parts use the old xn and yn, which is why the new
                                    // values go into xn1 and yn1 first. Example: z = 1 + i and c =
                                    // 0 give 0 + 2i.
                                    xn1 = xn * xn - yn * yn + this_x;
                                    yn1 = 2 * xn * yn + this_y;

                                    xn = xn1;
                                    yn = yn1;

                                    counter_1++;

                                    if (counter_1 > number)
                                    {
                                        break;
                                    }
                                }

                                // Colour density: the count is scaled and truncated before any
                                // colour mode looks at it.
                                counter_1 = (int)(counter_1 * color_vol2);

                                if (color_mode == 0)
                                {
                                    // Grey wraps the count into 0..254 by removing 255 at a time,
                                    // so 300 becomes 45 and 255 becomes 0. The same byte goes to
                                    // all three channels.
                                    while (counter_1 >= 255)
                                    {
                                        counter_1 = counter_1 - 255;
                                    }

                                    red = (byte)counter_1;
                                    green = (byte)counter_1;
                                    blue = (byte)counter_1;
                                }


                                if (color_mode == 1)
                                {

                                    // Each channel is count·rate + offset, truncated to int; HSV
                                    // then wraps the results into range. With the defaults (rates
                                    // 1, offsets 0, 200, 200), a count of 70 asks for H 70, S 270,
                                    // V 270, which HSV wraps to S 14, V 14.
                                    int color_H2 = (int)(counter_1 * color_H + start_color_H);
                                    int color_S2 = (int)(counter_1 * color_S + start_color_S);
                                    int color_V2 = (int)(counter_1 * color_V + start_color_V);

                                    double[] outHSV = HSV(color_H2, color_S2, color_V2);

                                    red = (byte)outHSV[0];
                                    green = (byte)outHSV[1];
                                    blue = (byte)outHSV[2];
                                }

                                if (color_mode == 2)
                                {

                                    // Same inputs as mode 1, but HSV2 reflects S and V instead of
                                    // wrapping, so S 270 becomes 242 and V 270 becomes 241.5.
                                    int color_H2 = (int)(counter_1 * color_H + start_color_H);
                                    int color_S2 = (int)(counter_1 * color_S + start_color_S);
                                    int color_V2 = (int)(counter_1 * color_V + start_color_V);

                                    double[] outHSV = HSV2(color_H2, color_S2, color_V2);

                                    red = (byte)outHSV[0];
                                    green = (byte)outHSV[1];
                                    blue = (byte)outHSV[2];
                                }


                                counter_1 = 0;

                                //書き込む
                                bw.Write(blue);
                                bw.Write(green);
                                bw.Write(red);

                                pct = (float)(xx + yy * width) / (height * width);

                            }
                            // Row padding written after the last pixel of each row (see the
                            // file_size comment for the sizes).
                            bw.Write(new byte[width % 4]);
                        }
                        iscompleted = true;
                        isrunning = false;

                        bw.Close();
                        bw.Dispose();
                    }
                });
                // Runs only if the task threw, and clears isrunning so the buttons work again. A
                // normal finish has already cleared it.
                task.ContinueWith(t => { isrunning = false; }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>
        /// Starts the 10 ms timer and sets the density to 1. Left at its initial 0, the timer would
        /// copy 0 into color_vol2 and every count would scale to 0.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            timer1.Start();

            color_vol = 1;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches between the two fractal forms, only while no render runs. The timer
        /// rewrites the caption from ismandel on every tick, so the text set here is quickly
        /// replaced.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (isrunning == false && isrendering == false)
            {
                if (ismandel == true)
                {
                    button2.Text = "マンデルブロ集合モード";
                }
                if (ismandel == false)
                {
                    button2.Text = "ジュリア集合モード";
                }

                ismandel = !ismandel;
            }
        }

        /// <summary>
        /// Runs every 10 ms on the UI thread. In order, it refreshes the toggle captions, stores
        /// the time, applies pending arrow presses, copies edits into the render fields while idle,
        /// and redraws every label.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (is_absolute == 0)
            {
                button8.Text = "絶対値無し";
            }
            if (is_absolute == 1)
            {
                button8.Text = "絶対値";
            }

            if (is_smooth == 0)
            {
                button9.Text = "滑らか無し";
            }

            if (is_smooth == 1)
            {
                button9.Text = "滑らか";
            }

            if (ismandel == true)
            {
                button2.Text = "ジュリア集合モード";
            }
            if (ismandel == false)
            {
                button2.Text = "マンデルブロ集合モード";
            }


            //年月日時分秒例
            var date = System.DateTime.Now;
            // A single DateTime.Now read feeds all seven fields, so they always agree with each
            // other.
            year = date.Year;
            month = date.Month;
            day = date.Day;
            hours = date.Hour;
            minutes = date.Minute;
            seconds = date.Second;
            milliseconds = date.Millisecond;

            // The arrows move input_digit, and the double arrows move input_mode. These apply even
            // during a render and have no bounds, so moving past −1 or 25 selects nothing until
            // moved back.
            if (right1 == true)//右に移動
            {
                input_digit++;
                right1 = false;
            }

            if (right2 == true)//すべて右に移動
            {
                input_mode++;
                right2 = false;
            }

            if (left1 == true)//左に移動
            {
                input_digit--;
                left1 = false;
            }

            if (left2 == true)//すべて左に移動
            {
                input_mode--;
                left2 = false;
            }

            // Up and Down are applied only while idle. Their flags are cleared inside this block,
            // so a press made during a render stays pending and takes effect on the first idle
            // tick.
            if (isrunning == false && isrendering == false)
            {
                if (up == true)//数値アップ
                {
                    // plus is 10 to the power −input_digit: digit −2 gives 100 and digit 3 gives
                    // 0.001. Only one of the two loops runs, and digit 0 leaves plus at 1.
                    Decimal plus = 1;

                    for (int i = input_digit; i < 0; i++)
                    {
                        plus = plus * 10;
                    }
                    for (int i = input_digit; i > 0; i--)
                    {
                        plus = plus / 10;
                    }

                    up = false;

                    // POW, R1 and the floating fields take plus converted. The int fields N, Px,
                    // Py and the frame counts take (int)plus, which truncates to 0 for a positive
                    // input_digit, so those values move only when input_digit is 0 or less.
                    if (input_mode == -1)
                    {
                        POW = POW + (double)plus;
                    }

                    // Modes 0 to 9 edit the values that the copy block below passes to the
                    // renderers.
                    if (input_mode == 0)
                    {
                        Cx = Cx + plus;
                    }
                    if (input_mode == 1)
                    {
                        Cy = Cy + plus;
                    }
                    if (input_mode == 2)
                    {
                        Cxx = Cxx + plus;
                    }
                    if (input_mode == 3)
                    {
                        Cyy = Cyy + plus;
                    }
                    if (input_mode == 4)
                    {
                        Sx = Sx + plus;
                    }
                    if (input_mode == 5)
                    {
                        Sy = Sy + plus;
                    }
                    if (input_mode == 6)
                    {
                        R1 = R1 + (float)plus;
                    }
                    if (input_mode == 7)
                    {
                        N = N + (int)plus;
                    }
                    if (input_mode == 8)
                    {
                        Px = Px + (int)plus;
                    }
                    if (input_mode == 9)
                    {
                        Py = Py + (int)plus;
                    }
                    if (input_mode == 10)
                    {
                        // color_vol is only the edited copy. color_vol2, which the renderers read,
                        // follows it in the copy block.
                        color_vol = color_vol + (float)plus;
                    }
                    //色設定
                    if (input_mode == 11)
                    {
                        start_color_H = start_color_H + (double)plus;
                    }
                    if (input_mode == 12)
                    {
                        start_color_S = start_color_S + (double)plus;
                    }
                    if (input_mode == 13)
                    {
                        start_color_V = start_color_V + (double)plus;
                    }
                    if (input_mode == 14)
                    {
                        color_H = color_H + (double)plus;
                    }
                    if (input_mode == 15)
                    {
                        color_S = color_S + (double)plus;
                    }
                    if (input_mode == 16)
                    {
                        color_V = color_V + (double)plus;
                    }

                    // Modes 17 to 25 edit the sequence settings, which button4 reads directly, not
                    // through a copy. Only this idle check keeps them steady during a sequence.
                    if (input_mode == 17)
                    {
                        animation_number2 = animation_number2 + (int)plus;
                    }
                    if (input_mode == 18)
                    {
                        animation_numberofsheets = animation_numberofsheets + (int)plus;
                    }
                    if (input_mode == 19)
                    {
                        animation_vol = animation_vol + plus;
                    }
                    if (input_mode == 20)
                    {
                        animation_start_transition_H = animation_start_transition_H + (double)plus;
                    }
                    if (input_mode == 21)
                    {
                        animation_start_transition_S = animation_start_transition_S + (double)plus;
                    }
                    if (input_mode == 22)
                    {
                        animation_start_transition_V = animation_start_transition_V + (double)plus;
                    }
                    if (input_mode == 23)
                    {
                        animation_transition_H = animation_transition_H + (double)plus;
                    }
                    if (input_mode == 24)
                    {
                        animation_transition_S = animation_transition_S + (double)plus;
                    }
                    if (input_mode == 25)
                    {
                        animation_transition_V = animation_transition_V + (double)plus;
                    }
                }

                if (down == true)//数値ダウン
                {
                    // Same as Up with plus = −10 to the power −input_digit. If Up and Down are
                    // both pending in one tick, both apply and cancel each other out.
                    Decimal plus = -1;

                    for (int i = input_digit; i < 0; i++)
                    {
                        plus = plus * 10;
                    }
                    for (int i = input_digit; i > 0; i--)
                    {
                        plus = plus / 10;
                    }

                    if (input_mode == -1)
                    {
                        POW = POW + (double)plus;
                    }
                    if (input_mode == 0)
                    {
                        Cx = Cx + plus;
                    }
                    if (input_mode == 1)
                    {
                        Cy = Cy + plus;
                    }
                    if (input_mode == 2)
                    {
                        Cxx = Cxx + plus;
                    }
                    if (input_mode == 3)
                    {
                        Cyy = Cyy + plus;
                    }
                    if (input_mode == 4)
                    {
                        Sx = Sx + plus;
                    }
                    if (input_mode == 5)
                    {
                        Sy = Sy + plus;
                    }
                    if (input_mode == 6)
                    {
                        R1 = R1 + (float)plus;
                    }
                    if (input_mode == 7)
                    {
                        N = N + (int)plus;
                    }
                    if (input_mode == 8)
                    {
                        Px = Px + (int)plus;
                    }
                    if (input_mode == 9)
                    {
                        Py = Py + (int)plus;
                    }
                    if (input_mode == 10)
                    {
                        color_vol = color_vol + (float)plus;
                    }

                    if (input_mode == 11)
                    {
                        start_color_H = start_color_H + (double)plus;
                    }
                    if (input_mode == 12)
                    {
                        start_color_S = start_color_S + (double)plus;
                    }
                    if (input_mode == 13)
                    {
                        start_color_V = start_color_V + (double)plus;
                    }
                    if (input_mode == 14)
                    {
                        color_H = color_H + (double)plus;
                    }
                    if (input_mode == 15)
                    {
                        color_S = color_S + (double)plus;
                    }
                    if (input_mode == 16)
                    {
                        color_V = color_V + (double)plus;
                    }

                    if (input_mode == 17)
                    {
                        animation_number2 = animation_number2 + (int)plus;
                    }
                    if (input_mode == 18)
                    {
                        animation_numberofsheets = animation_numberofsheets + (int)plus;
                    }
                    if (input_mode == 19)
                    {
                        animation_vol = animation_vol + plus;
                    }
                    if (input_mode == 20)
                    {
                        animation_start_transition_H = animation_start_transition_H + (double)plus;
                    }
                    if (input_mode == 21)
                    {
                        animation_start_transition_S = animation_start_transition_S + (double)plus;
                    }
                    if (input_mode == 22)
                    {
                        animation_start_transition_V = animation_start_transition_V + (double)plus;
                    }
                    if (input_mode == 23)
                    {
                        animation_transition_H = animation_transition_H + (double)plus;
                    }
                    if (input_mode == 24)
                    {
                        animation_transition_S = animation_transition_S + (double)plus;
                    }
                    if (input_mode == 25)
                    {
                        animation_transition_V = animation_transition_V + (double)plus;
                    }

                    down = false;
                }
            }

            // The edited values are copied into the fields the renderers read only while no render
            // or sequence runs, so a running render sees fixed values.
            if (isrunning == false && isrendering == false)
            {
                center_x = Cx;
                center_y = Cy;
                width_m = Cxx;
                height_m = Cyy;
                x_start = Sx;
                y_start = Sy;
                rotation_1 = R1;
                number = N;
                height_px = Py;
                width_px = Px;
                color_vol2 = color_vol;
            }

            // Repeats button3's caption choice so the text follows color_mode on every tick.
            if (color_mode == 0)
            {
                button3.Text = "カラーモード=モノクロ";
            }

            if (color_mode == 1)
            {
                button3.Text = "カラーモード=HSVカラー";
            }

            if (color_mode == 2)
            {
                button3.Text = "カラーモード=HSVカラー2";
            }

            // The labels show the applied values, not the edited ones. During a render they show
            // what is being drawn, while edits wait in the edit fields.
            Centx.Text = "中心のX座標" + center_x;
            Centy.Text = "中心のY座標" + center_y;
            Width1.Text = "幅" + width_m;
            Height1.Text = "高さ" + height_m;
            Startx.Text = "初項X座標" + x_start;
            Starty.Text = "初項Y座標" + y_start;
            Rotate.Text = "回転角(使わない)" + rotation_1;
            Num.Text = "計算回数" + number;
            heightp.Text = "画像の高さ" + height_px;
            Widthp.Text = "画像の幅" + width_px;
            colorvol.Text = "色の濃さ" + color_vol2;
            // Progress as a percentage with three decimals, shown in the window title and in
            // label1; a pct of 0.5 shows 50.000.
            string pct_str = string.Format("{0:F3}", pct * 100);
            this.Text = pct_str + "%";
            // Current frame over the frame count of the sequence export. animation_number returns
            // to 0 each time a sequence starts.
            label3.Text = "連番書き出し" + animation_number + "/" + animation_numberofsheets;
            label1.Text = "進行度..." + pct_str + "%";
            // Shows input_mode and input_digit, so the user can see which value and which decimal
            // place the arrows act on.
            label2.Text = input_mode + "," + input_digit;
            label4.Text = "指数" + POW;
            label5.Text = "x=" + Pix + "\ny=" + Piy;

            labelh1.Text = "Hの初期値" + start_color_H;
            labels1.Text = "Sの初期値" + start_color_S;
            labelv1.Text = "Vの初期値" + start_color_V;
            labelh2.Text = "Hの変化量" + color_H;
            labels2.Text = "Sの変化量" + color_S;
            labelv2.Text = "Vの変化量" + color_V;

            label17.Text = "連番の開始番号" + animation_number2;
            label18.Text = "連番の枚数" + animation_numberofsheets;
            label19.Text = "サイズ変更" + animation_vol;
            label20.Text = "Hのスタート位置のずれ" + animation_start_transition_H;
            label21.Text = "Sのスタート位置のずれ" + animation_start_transition_S;
            label22.Text = "Vのスタート位置のずれ" + animation_start_transition_V;
            label23.Text = "Hの遷移速度変更" + animation_transition_H;
            label24.Text = "Sの遷移速度変更" + animation_transition_S;
            label25.Text = "Vの遷移速度変更" + animation_transition_V;

            // Time padded by Ex_to_string: four digits for the year, two for the other fields and
            // three for milliseconds, so 7 ms shows as 007.
            labeltime.Text =
                    Ex_to_string(year, 4) + "年" + Ex_to_string(month, 2) + "月" + Ex_to_string(day, 2) + "日\n"
                    + Ex_to_string(hours, 2) + "時" + Ex_to_string(minutes, 2) + "分" + Ex_to_string(seconds, 2) + "秒" + Ex_to_string(milliseconds, 3);
        }

        /// <summary>
        /// The arrow handlers only raise flags; the timer does the work on its next tick.
        /// </summary>
        private void Left1_Click(object sender, EventArgs e)
        {
            left1 = true;
        }

        private void Right1_Click(object sender, EventArgs e)
        {
            right1 = true;
        }

        private void Down_Click(object sender, EventArgs e)
        {
            down = true;
        }

        private void Up_Click(object sender, EventArgs e)
        {
            up = true;
        }

        private void Left2_Click(object sender, EventArgs e)
        {
            left2 = true;
        }

        private void Right2_Click(object sender, EventArgs e)
        {
            right2 = true;
        }


        /// <summary>
        /// Converts hue in degrees, and saturation and value on a 0 to 255 scale, to red, green and
        /// blue, in that order. H wraps into [0, 360) and S and V into [0, 256) by whole turns, so
        /// an S of 400 becomes 144.
        /// </summary>
        private double[] HSV(double H, double S, double V)
        {

            while (H < 0)
            {
                H = H + 360;
            }
            while (H >= 360)
            {
                H = H - 360;
            }

            while (S < 0)
            {
                S = S + 256;
            }
            while (S >= 256)
            {
                S = S - 256;
            }

            while (V < 0)
            {
                V = V + 256;
            }
            while (V >= 256)
            {
                V = V - 256;
            }

            double vv = V;

            // i is the lowest channel, V·(255 − S)/255, truncated to ii. S 0 gives ii = V (grey),
            // and S 255 gives 0.
            double i = vv * (255 - S) / 255;

            int ii = (int)i;

            double rr = 0;
            double gg = 0;
            double bb = 0;

            double RI1 = 0;
            double RI2 = 0;
            double RI3 = 0;
            double RI4 = 0;
            double RI5 = 0;
            double RI6 = 0;

            // RI1 to RI6 are the rising or falling channel in each 60° sector, spanning ii to V.
            // Example: H 30, S 255, V 200 give ii 0 and RI1 100, and the 0–60 branch returns 200,
            // 100, 0.
            RI1 = H / 60 * (vv - ii);
            RI2 = (120 - H) / 60 * (vv - ii);
            RI3 = (H - 120) / 60 * (vv - ii);
            RI4 = (240 - H) / 60 * (vv - ii);
            RI5 = (H - 240) / 60 * (vv - ii);
            RI6 = (360 - H) / 60 * (vv - ii);

            // Exactly one sector matches because H now lies in [0, 360). The peaking channel gets
            // V and the lowest gets ii.
            if (0 <= H && H < 60)
            {
                rr = vv;
                gg = RI1 + ii;
                bb = ii;
            }
            if (60 <= H && H < 120)
            {
                rr = RI2 + ii;
                gg = vv;
                bb = ii;
            }
            if (120 <= H && H < 180)
            {
                rr = ii;
                gg = vv;
                bb = RI3 + ii;
            }
            if (180 <= H && H < 240)
            {
                rr = ii;
                gg = RI4 + ii;
                bb = vv;
            }
            if (240 <= H && H < 300)
            {
                rr = RI5 + ii;
                gg = ii;
                bb = vv;
            }
            if (300 <= H && H < 360)
            {
                rr = vv;
                gg = ii;
                bb = RI6 + ii;
            }

            // Each call returns a new array whose values lie between 0 and V, so the callers' byte
            // casts keep them whole.
            double[] outHSV = new double[3];

            outHSV[0] = rr;
            outHSV[1] = gg;
            outHSV[2] = bb;

            return outHSV;

        }

        /// <summary>
        /// Same conversion as HSV, but out-of-range S and V reflect off the ends instead of
        /// wrapping, so colour ramps fold back instead of jumping. Hue still wraps.
        /// </summary>
        private double[] HSV2(double H, double S, double V)
        {
            while (H < 0)
            {
                H = H + 360;
            }
            while (H >= 360)
            {
                H = H - 360;
            }

            // A negative S is mirrored at 0, an S above 256 is mirrored at 256, and exactly 256
            // becomes 255; the loop repeats until S lies in [0, 256). 300 becomes 212 and −20
            // becomes 20.
            while (S < 0 || 256 <= S)
            {
                if (S < 0)
                {
                    S = -S;
                }
                if (S > 256)
                {
                    S = 256 * 2 - S;
                }

                if (S == 256)
                {
                    S = 255;
                }
            }

            // V reflects about 255.75 rather than 256, so it can land on a half. 300 becomes
            // 211.5, and 600 becomes −88.5 and then 88.5 on a second pass.
            while (V < 0 || 256 <= V)
            {
                if (V < 0)
                {
                    V = -V;
                }
                if (V > 256)
                {
                    V = 511.5 - V;
                }

                if (V == 256)
                {
                    V = 255;
                }
            }

            // From here on the code matches HSV. A V with a half keeps it in vv while ii is
            // truncated, and the callers' byte casts drop it.
            double vv = V;

            double i = vv * (255 - S) / 255;

            int ii = (int)i;

            double rr = 0;
            double gg = 0;
            double bb = 0;

            double RI1 = 0;
            double RI2 = 0;
            double RI3 = 0;
            double RI4 = 0;
            double RI5 = 0;
            double RI6 = 0;

            RI1 = H / 60 * (vv - ii);
            RI2 = (120 - H) / 60 * (vv - ii);
            RI3 = (H - 120) / 60 * (vv - ii);
            RI4 = (240 - H) / 60 * (vv - ii);
            RI5 = (H - 240) / 60 * (vv - ii);
            RI6 = (360 - H) / 60 * (vv - ii);

            if (0 <= H && H < 60)
            {
                rr = vv;
                gg = RI1 + ii;
                bb = ii;
            }
            if (60 <= H && H < 120)
            {
                rr = RI2 + ii;
                gg = vv;
                bb = ii;
            }
            if (120 <= H && H < 180)
            {
                rr = ii;
                gg = vv;
                bb = RI3 + ii;
            }
            if (180 <= H && H < 240)
            {
                rr = ii;
                gg = RI4 + ii;
                bb = vv;
            }
            if (240 <= H && H < 300)
            {
                rr = RI5 + ii;
                gg = ii;
                bb = vv;
            }
            if (300 <= H && H < 360)
            {
                rr = vv;
                gg = ii;
                bb = RI6 + ii;
            }

            double[] outHSV = new double[3];

            outHSV[0] = rr;
            outHSV[1] = gg;
            outHSV[2] = bb;

            return outHSV;
        }

        /// <summary>
        /// Cycles color_mode 0 → 1 → 2 → 0 and sets the caption. It does not check the task flags,
        /// and the renderers read color_mode at every pixel, so a change during a render affects
        /// the pixels still to come.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (color_mode < 2)
            {
                color_mode = color_mode + 1;
            }
            else
            {
                color_mode = 0;
            }

            if (color_mode == 0)
            {
                button3.Text = "カラーモード=モノクロ";
            }

            if (color_mode == 1)
            {
                button3.Text = "カラーモード=HSVカラー";
            }

            if (color_mode == 2)
            {
                button3.Text = "カラーモード=HSVカラー2";
            }
        }

        /// <summary>
        /// Writes a numbered series of z² + c bitmaps, one per frame, scaling the view and shifting
        /// the colours from frame to frame. It uses isrendering as its busy flag and applies
        /// folding and smoothing.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (isrunning == false && isrendering == false)
            {
                // Restarts at frame 0 on every press. The timer shows animation_number over
                // animation_numberofsheets while the sequence runs.
                animation_number = 0;
                isrendering = true;
                iscompleted = false;
                var task = Task.Factory.StartNew(() =>
                {
                    // One file per pass. A frame count of 0 or less writes no file but still sets
                    // the done flags.
                    while (animation_number < animation_numberofsheets)
                    {
                        // The file number is frame + start number, padded to five digits: frame 3
                        // with start 10 gives FileName_00013.bmp.
                        FileNumber = Ex_to_string(animation_number + animation_number2, 5);

                        string str;

                        str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
        + "\\mandelbrot\\" + FileName + "_" + FileNumber + ".bmp";

                        // FileMode.Create replaces a file of the same name, so rerunning with the
                        // same base name and start number overwrites the earlier frames.
                        using (System.IO.FileStream fs = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                        {
                            int file_size = 0;
                            short reserved1 = 0, reserved2 = 0;
                            int start_add = 54, info_data_size = 40;

                            // Declared per frame: the two ends of the last step, kept for the
                            // smoothing search.
                            Decimal outside_x = 0, outside_y = 0, inside_x = 0, inside_y = 0;

                            decimal width_2 = 0, height_2 = 0;
                            width_2 = width_m;
                            height_2 = height_m;

                            // Frame k uses width_m and height_m times animation_vol to the power
                            // k. With 0.9, frame 3 is drawn at 0.729 of frame 0's size around the
                            // same center.
                            for (int i = 0; i < animation_number; i++)
                            {
                                width_2 = width_2 * animation_vol;
                                height_2 = height_2 * animation_vol;
                            }

                            short planes = 1;
                            short bits_per_pixel = 24;
                            int compression_mode = 0;
                            int image_size = 3780;
                            int pixels_per_metre_y = 3780;
                            int pixels_per_metre_x = 3780;
                            int colors_used = 0, important_colors = 0;

                            height = height_px;
                            width = width_px;

                            decimal this_x = 0, this_y = 0;
                            int counter_1 = 0;

                            double color_start_H, color_start_S, color_start_V;

                            double color_transition_mode_H, color_transition_mode_S, color_transition_mode_V;

                            // Colour offsets and rates drift linearly with the frame: offset +
                            // shift·k and rate + change·k. With hue offset 0 and shift 5, frame 4
                            // starts its hue at 20.
                            color_start_H = start_color_H + animation_start_transition_H * animation_number;
                            color_start_S = start_color_S + animation_start_transition_S * animation_number;
                            color_start_V = start_color_V + animation_start_transition_V * animation_number;

                            color_transition_mode_H = color_H + animation_transition_H * animation_number;
                            color_transition_mode_S = color_S + animation_transition_S * animation_number;
                            color_transition_mode_V = color_V + animation_transition_V * animation_number;

                            byte red = 0, green = 0, blue = 0;


                            //データの大きさを計算する
                            file_size = start_add + (width * 3 + width % 4) * height;


                            // Same test.bmp removal as in button1, done once per frame.
                            System.IO.File.Delete("test.bmp");


                            //ヘッダを書き込む
                            bw.Write(System.Text.Encoding.ASCII.GetBytes("BM"));//ビットマップデータかどうか
                            bw.Write(file_size);//このファイルの大きさ
                            bw.Write(reserved1);//0バイトデータ
                            bw.Write(reserved2);//0バイトデータ
                            bw.Write(start_add);//このデータが始まるまでの大きさ

                            //ヘッダ情報を書き込む
                            bw.Write(info_data_size);//ここのデータの大きさ
                            // Every frame carries the same pixel size, since width_px and
                            // height_px stay fixed while isrendering is set.
                            bw.Write(width);//画像内の横ドット数
                            bw.Write(height);//画像内の縦ドット数
                            bw.Write(planes);
                            bw.Write(bits_per_pixel);
                            bw.Write(compression_mode);
                            bw.Write(image_size);
                            bw.Write(pixels_per_metre_x);
                            bw.Write(pixels_per_metre_y);
                            bw.Write(colors_used);
                            bw.Write(important_colors);

                            //情報を書き込む
                            for (int yy = 0; yy < height; yy++)
                            {
                                for (int xx = 0; xx < width; xx++)
                                {

                                    Pix = xx;
                                    Piy = yy;

                                    if (ismandel == false)
                                    {
                                        // Same mapping as button1, but with the scaled half sizes
                                        // width_2 and height_2.
                                        this_x = center_x - width_2 + width_2 * 2 * xx / width;
                                        this_y = center_y - height_2 + height_2 * 2 * yy / height;

                                        xn = x_start;
                                        yn = y_start;
                                    }

                                    if (ismandel == true)
                                    {
                                        xn = center_x - width_2 + width_2 * 2 * xx / width;
                                        yn = center_y - height_2 + height_2 * 2 * yy / height;

                                        this_x = x_start;
                                        this_y = y_start;
                                    }

                                    while (xn * xn + yn * yn < 4)
                                    {

                                        // With is_absolute 1, both parts become non-negative
                                        // before squaring: the Burning Ship form of the iteration.
                                        if (is_absolute == 1)
                                        {
                                            if (xn < 0)
                                            {
                                                xn = -xn;
                                            }
                                            if (yn < 0)
                                            {
                                                yn = -yn;
                                            }
                                        }

                                        // The same square step as button1, applied after any
                                        // folding.
                                        xn1 = xn * xn - yn * yn + this_x;
                                        yn1 = 2 * xn * yn + this_y;

                                        // Keeps the last point inside the radius and the first
                                        // point past it, so the smoothing below can search between
                                        // them.
                                        inside_x = xn;
                                        inside_y = yn;

                                        outside_x = xn1;
                                        outside_y = yn1;

                                        xn = xn1;
                                        yn = yn1;

                                        counter_1++;

                                        if (counter_1 > number)
                                        {
                                            break;
                                        }

                                    }

                                    // fraction starts at 0.5 and stays there when smoothing is
                                    // off. The HSV modes add it to the count, so unsmoothed
                                    // colours sit half a step above the plain count.
                                    double fraction = 0.5;
                                    double first_step = 0.25;
                                    double step = 0;

                                    if (is_smooth == 1)
                                    {

                                        Decimal middle_x = 0, middle_y = 0;



                                        // Ten halvings of the segment from the inside point to the
                                        // outside point look for where it crosses radius 2. Steps
                                        // of 0.25, 0.125 and so on move the fraction toward the
                                        // crossing, so it ends between about 0.0005 and 0.9995.
                                        for (int i = 0; i < 10; i++)
                                        {
                                            step = first_step;
                                            for (int j = 0; j < i; j++)
                                            {
                                                step = step / 2;
                                            }

                                            // fraction tracks the middle of the part of the
                                            // segment still searched, where 0 is the inside point
                                            // and 1 the outside point. When the last step stayed
                                            // inside, every test passes and fraction climbs to
                                            // 0.9995.
                                            middle_x = (outside_x + inside_x) / 2;
                                            middle_y = (outside_y + inside_y) / 2;



                                            // Tests the middle against radius 2 with ≤, so a
                                            // middle exactly on the circle counts as inside.
                                            if (middle_x * middle_x + middle_y * middle_y <= 4)
                                            {
                                                inside_x = middle_x;
                                                inside_y = middle_y;

                                                fraction = fraction + step;
                                            }
                                            else
                                            {
                                                outside_x = middle_x;
                                                outside_y = middle_y;

                                                fraction = fraction - step;
                                            }
                                        }
                                    }

                                    // From here on colouring matches the single render, including
                                    // the fraction from smoothing, except that the HSV modes take
                                    // this frame's own colour start and rate.
                                    counter_1 = (int)(counter_1 * color_vol2);

                                    if (color_mode == 0)
                                    {
                                        while (counter_1 >= 255)
                                        {
                                            counter_1 = counter_1 - 255;
                                        }

                                        red = (byte)counter_1;
                                        green = (byte)counter_1;
                                        blue = (byte)counter_1;
                                    }


                                    if (color_mode == 1)
                                    {
                                        // Same channel formula as button1, with this frame's own
                                        // offsets and rates and count + fraction in place of the
                                        // count: count 12, fraction 0.75 and rate 2 give 25.5,
                                        // truncated to 25.
                                        int color_H2 = (int)((counter_1 + fraction) * color_transition_mode_H + color_start_H);
                                        int color_S2 = (int)((counter_1 + fraction) * color_transition_mode_S + color_start_S);
                                        int color_V2 = (int)((counter_1 + fraction) * color_transition_mode_V + color_start_V);

                                        double[] outHSV = HSV(color_H2, color_S2, color_V2);

                                        red = (byte)outHSV[0];
                                        green = (byte)outHSV[1];
                                        blue = (byte)outHSV[2];
                                    }

                                    if (color_mode == 2)
                                    {
                                        int color_H2 = (int)((counter_1 + fraction) * color_transition_mode_H + color_start_H);
                                        int color_S2 = (int)((counter_1 + fraction) * color_transition_mode_S + color_start_S);
                                        int color_V2 = (int)((counter_1 + fraction) * color_transition_mode_V + color_start_V);

                                        double[] outHSV = HSV2(color_H2, color_S2, color_V2);

                                        red = (byte)outHSV[0];
                                        green = (byte)outHSV[1];
                                        blue = (byte)outHSV[2];
                                    }

                                    counter_1 = 0;

                                    //書き込む
                                    bw.Write(blue);
                                    bw.Write(green);
                                    bw.Write(red);

                                    pct = (float)(xx + yy * width) / (height * width);

                                }
                                bw.Write(new byte[width % 4]);

                            }

                            bw.Close();
                            bw.Dispose();
                        }

                        // Next frame; the timer shows it in label3.
                        animation_number++;

                    }

                    // isrendering clears only after the last frame, so edits and other renders
                    // stay blocked for the whole sequence.
                    iscompleted = true;
                    isrendering = false;
                });
                // Clears isrendering if any frame threw, for instance when the folder is missing.
                // Frames already written stay on disk.
                task.ContinueWith(t => { isrendering = false; }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }


        /// <summary>
        /// Pads number with leading zeros to keta characters, counting its digits by repeated
        /// division by 10. 42 with keta 5 gives 00042, 0 counts as one digit, and a number with
        /// more digits than keta comes back unchanged, as 123456 does for keta 5.
        /// </summary>
        private string Ex_to_string(int number, int keta) //左を0で埋める
        {
            int num0 = number;
            int keta2 = 1;
            while (num0 > 9)
            {
                num0 = num0 / 10;

                keta2++;
            }

            string output = "";
            for (int i = 1; i <= keta - keta2; i++)
            {
                output = output + "0";
            }

            output = output + number;
            return output;
        }

        /// <summary>
        /// Keeps FileName in step with the text box for sequence names. The data loader reads
        /// fileName.Text itself.
        /// </summary>
        private void fileName_TextChanged(object sender, EventArgs e) //ファイルの名前
        {
            FileName = fileName.Text;
        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Renders one bitmap of z^POW + c, with the power computed in polar form so POW need not
        /// be an integer, with optional folding and smoothing.
        /// </summary>
        private void button6_Click(object sender, EventArgs e) //マンデルブロ集合2乗以外
        {
            if (isrunning == false && isrendering == false)
            {
                iscompleted = false;
                isrunning = true;
                var task = Task.Factory.StartNew(() =>
                {
                    string str;

                    str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
    + "\\mandelbrot\\" + year + "-" + month + "-" + day + "-" + hours + "-" + minutes + "-" + seconds + "-" + milliseconds + ".bmp";

                    // Same file handling as button1: a timestamped name, replaced if it already
                    // exists.
                    using (System.IO.FileStream fs = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                    {
                        int file_size = 0;
                        short reserved1 = 0, reserved2 = 0;
                        int start_add = 54, info_data_size = 40;
                        // Local pi for the imaginary-axis case below, held as decimal and
                        // converted to double where used.
                        decimal pi = 3.14159265358979m;

                        Decimal outside_x = 0, outside_y = 0, inside_x = 0, inside_y = 0;

                        short planes = 1;
                        short bits_per_pixel = 24;
                        int compression_mode = 0;
                        int image_size = 3780;
                        int pixels_per_metre_y = 3780;
                        int pixels_per_metre_x = 3780;
                        int colors_used = 0, important_colors = 0;

                        height = height_px;
                        width = width_px;

                        decimal this_x = 0, this_y = 0;
                        int counter_1 = 0;

                        byte red = 0, green = 0, blue = 0;


                        //データの大きさを計算する
                        file_size = start_add + (width * 3 + width % 4) * height;


                        System.IO.File.Delete("test.bmp");


                        //ヘッダを書き込む
                        bw.Write(System.Text.Encoding.ASCII.GetBytes("BM"));//ビットマップデータかどうか
                        bw.Write(file_size);//このファイルの大きさ
                        bw.Write(reserved1);//0バイトデータ
                        bw.Write(reserved2);//0バイトデータ
                        bw.Write(start_add);//このデータが始まるまでの大きさ

                        //ヘッダ情報を書き込む
                        bw.Write(info_data_size);//ここのデータの大きさ
                        bw.Write(width);//画像内の横ドット数
                        bw.Write(height);//画像内の縦ドット数
                        bw.Write(planes);
                        bw.Write(bits_per_pixel);
                        bw.Write(compression_mode);
                        bw.Write(image_size);
                        bw.Write(pixels_per_metre_x);
                        bw.Write(pixels_per_metre_y);
                        bw.Write(colors_used);
                        bw.Write(important_colors);

                        //情報を書き込む
                        for (int yy = 0; yy < height; yy++)
                        {
                            for (int xx = 0; xx < width; xx++)
                            {

                                Pix = xx;
                                Piy = yy;

                                if (ismandel == false)
                                {
                                    this_x = center_x - width_m + width_m * 2 * xx / width;
                                    this_y = center_y - height_m + height_m * 2 * yy / height;

                                    xn = x_start;
                                    yn = y_start;
                                }

                                if (ismandel == true)
                                {
                                    xn = center_x - width_m + width_m * 2 * xx / width;
                                    yn = center_y - height_m + height_m * 2 * yy / height;

                                    this_x = x_start;
                                    this_y = y_start;
                                }

                                // Same escape test as the square renderers; only the step inside
                                // differs.
                                while (xn * xn + yn * yn < 4)
                                {

                                    if (is_absolute == 1)
                                    {
                                        if (xn < 0)
                                        {
                                            xn = -xn;
                                        }
                                        if (yn < 0)
                                        {
                                            yn = -yn;
                                        }
                                    }

                                    // |z| = 0 is handled on its own, so Math.Pow is never given 0
                                    // with a zero or negative exponent. R = 0 then makes the new
                                    // point equal to c.
                                    if (xn * xn + yn * yn == 0)
                                    {
                                        R = 0;
                                    }
                                    else
                                    {
                                        // R is |z| to the power POW: z = 1 + i with POW 2 gives
                                        // |z| = √2 and R = 2.
                                        R = Math.Pow(Math.Sqrt((double)(xn * xn + yn * yn)), POW);
                                    }

                                    // The cap keeps R·cos and R·sin inside decimal range for the
                                    // casts below. Inside the loop |z| < 2, but 2 to the power POW
                                    // passes decimal's limit of about 7.9·10^28 once POW nears 96.
                                    if (R > 100000000)
                                    {
                                        R = 100000000;
                                    }

                                    // On the imaginary axis the angle is set directly to plus or
                                    // minus pi/2, from the local constant pi. Example: z = i with
                                    // POW 3 gives angle 3pi/2, and z^3 = -i.
                                    if (xn == 0)
                                    {
                                        if (yn <= 0)
                                        {
                                            rotation2 = -(double)pi / 2;
                                        }
                                        else
                                        {
                                            rotation2 = (double)pi / 2;
                                        }
                                    }
                                    else
                                    {
                                        // Atan2 returns the argument in (−π, π]. With a fractional
                                        // POW, the multiplied angle therefore jumps across the
                                        // negative real axis.
                                        rotation2 = Math.Atan2((double)yn, (double)xn);
                                    }


                                    // De Moivre: z^POW = R(cos POWθ + i sin POWθ), plus c.
                                    // Continuing z = 1 + i with POW 2: θ = π/4, the angle becomes
                                    // π/2, and the new point is 2i + c, matching (1 + i)² = 2i.
                                    // The sum is formed in double and cast back to decimal.
                                    xn1 = (decimal)(R * Math.Cos(rotation2 * POW) + (double)this_x);
                                    yn1 = (decimal)(R * Math.Sin(rotation2 * POW) + (double)this_y);



                                    // Ends of this step for the smoothing search, as in the
                                    // sequence export.
                                    inside_x = xn;
                                    inside_y = yn;

                                    outside_x = xn1;
                                    outside_y = yn1;

                                    xn = xn1;
                                    yn = yn1;

                                    counter_1++;

                                    if (counter_1 > number)
                                    {
                                        break;
                                    }

                                }

                                double fraction = 0.5;
                                double first_step = 0.25;
                                double step = 0;

                                // Same ten-step bisection as the sequence export, run even when
                                // the last step stayed inside.
                                if (is_smooth == 1)
                                {

                                    Decimal middle_x = 0, middle_y = 0;

                                    for (int i = 0; i < 10; i++)
                                    {
                                        step = first_step;
                                        for (int j = 0; j < i; j++)
                                        {
                                            step = step / 2;
                                        }

                                        middle_x = (outside_x + inside_x) / 2;
                                        middle_y = (outside_y + inside_y) / 2;

                                        if (middle_x * middle_x + middle_y * middle_y <= 4)
                                        {
                                            inside_x = middle_x;
                                            inside_y = middle_y;

                                            fraction = fraction + step;
                                        }
                                        else
                                        {
                                            outside_x = middle_x;
                                            outside_y = middle_y;

                                            fraction = fraction - step;
                                        }

                                    }
                                }

                                counter_1 = (int)(counter_1 * color_vol2);

                                if (color_mode == 0)
                                {
                                    while (counter_1 >= 255)
                                    {
                                        counter_1 = counter_1 - 255;
                                    }

                                    red = (byte)counter_1;
                                    green = (byte)counter_1;
                                    blue = (byte)counter_1;
                                }


                                if (color_mode == 1)
                                {

                                    // Global offsets and rates here, applied to count + fraction.
                                    int color_H2 = (int)((counter_1 + fraction) * color_H + start_color_H);
                                    int color_S2 = (int)((counter_1 + fraction) * color_S + start_color_S);
                                    int color_V2 = (int)((counter_1 + fraction) * color_V + start_color_V);

                                    double[] outHSV = HSV(color_H2, color_S2, color_V2);

                                    red = (byte)outHSV[0];
                                    green = (byte)outHSV[1];
                                    blue = (byte)outHSV[2];
                                }

                                if (color_mode == 2)
                                {

                                    int color_H2 = (int)((counter_1 + fraction) * color_H + start_color_H);
                                    int color_S2 = (int)((counter_1 + fraction) * color_S + start_color_S);
                                    int color_V2 = (int)((counter_1 + fraction) * color_V + start_color_V);

                                    double[] outHSV = HSV2(color_H2, color_S2, color_V2);

                                    red = (byte)outHSV[0];
                                    green = (byte)outHSV[1];
                                    blue = (byte)outHSV[2];
                                }


                                counter_1 = 0;

                                //書き込む
                                bw.Write(blue);
                                bw.Write(green);
                                bw.Write(red);

                                pct = (float)(xx + yy * width) / (height * width);

                            }
                            bw.Write(new byte[width % 4]);
                        }
                        iscompleted = true;
                        isrunning = false;

                        bw.Close();
                        bw.Dispose();
                    }
                });
                task.ContinueWith(t => { isrunning = false; }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Square renderer where the smoothing search only runs when the last step actually crossed
        /// the radius. Points that hit the iteration limit get fraction 1, points that start past
        /// it get 0, and escaped points keep the searched value.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (isrunning == false && isrendering == false)
            {
                iscompleted = false;
                isrunning = true;
                var task = Task.Factory.StartNew(() =>
                {
                    string str;

                    str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
    + "\\mandelbrot\\" + year + "-" + month + "-" + day + "-" + hours + "-" + minutes + "-" + seconds + "-" + milliseconds + ".bmp";

                    using (System.IO.FileStream fs = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                    {
                        int file_size = 0;
                        short reserved1 = 0, reserved2 = 0;
                        int start_add = 54, info_data_size = 40;

                        Decimal outside_x = 0, outside_y = 0, inside_x = 0, inside_y = 0;

                        short planes = 1;
                        short bits_per_pixel = 24;
                        int compression_mode = 0;
                        int image_size = 3780;
                        int pixels_per_metre_y = 3780;
                        int pixels_per_metre_x = 3780;
                        int colors_used = 0, important_colors = 0;

                        height = height_px;
                        width = width_px;

                        decimal this_x = 0, this_y = 0;
                        int counter_1 = 0;

                        byte red = 0, green = 0, blue = 0;


                        //データの大きさを計算する
                        file_size = start_add + (width * 3 + width % 4) * height;


                        System.IO.File.Delete("test.bmp");


                        //ヘッダを書き込む
                        bw.Write(System.Text.Encoding.ASCII.GetBytes("BM"));//ビットマップデータかどうか
                        bw.Write(file_size);//このファイルの大きさ
                        bw.Write(reserved1);//0バイトデータ
                        bw.Write(reserved2);//0バイトデータ
                        bw.Write(start_add);//このデータが始まるまでの大きさ

                        //ヘッダ情報を書き込む
                        bw.Write(info_data_size);//ここのデータの大きさ
                        bw.Write(width);//画像内の横ドット数
                        bw.Write(height);//画像内の縦ドット数
                        bw.Write(planes);
                        bw.Write(bits_per_pixel);
                        bw.Write(compression_mode);
                        bw.Write(image_size);
                        bw.Write(pixels_per_metre_x);
                        bw.Write(pixels_per_metre_y);
                        bw.Write(colors_used);
                        bw.Write(important_colors);

                        //情報を書き込む
                        for (int yy = 0; yy < height; yy++)
                        {
                            for (int xx = 0; xx < width; xx++)
                            {

                                Pix = xx;
                                Piy = yy;

                                if (ismandel == false)
                                {
                                    this_x = center_x - width_m + width_m * 2 * xx / width;
                                    this_y = center_y - height_m + height_m * 2 * yy / height;

                                    xn = x_start;
                                    yn = y_start;
                                }

                                if (ismandel == true)
                                {
                                    xn = center_x - width_m + width_m * 2 * xx / width;
                                    yn = center_y - height_m + height_m * 2 * yy / height;

                                    this_x = x_start;
                                    this_y = y_start;
                                }

                                while (xn * xn + yn * yn < 4)
                                {

                                    if (is_absolute == 1)
                                    {
                                        if (xn < 0)
                                        {
                                            xn = -xn;
                                        }
                                        if (yn < 0)
                                        {
                                            yn = -yn;
                                        }
                                    }

                                    // Plain z² + c with optional folding, as in the sequence
                                    // export, but on one image at the current size.
                                    xn1 = xn * xn - yn * yn + this_x;
                                    yn1 = 2 * xn * yn + this_y;

                                    inside_x = xn;
                                    inside_y = yn;

                                    outside_x = xn1;
                                    outside_y = yn1;

                                    xn = xn1;
                                    yn = yn1;

                                    counter_1++;

                                    if (counter_1 > number)
                                    {
                                        break;
                                    }

                                }

                                // Without smoothing, fraction stays 0.5 as in the other renderers.
                                // With smoothing, the fixes below override it for points at the
                                // limit or outside from the start.
                                double fraction = 0.5;
                                double first_step = 0.25;
                                double step = 0;

                                if (is_smooth == 1)
                                {

                                    Decimal middle_x = 0, middle_y = 0;

                                    for (int i = 0; i < 10; i++)
                                    {
                                        step = first_step;
                                        for (int j = 0; j < i; j++)
                                        {
                                            step = step / 2;
                                        }

                                        middle_x = (outside_x + inside_x) / 2;
                                        middle_y = (outside_y + inside_y) / 2;


                                        // xn1 and yn1 hold the last computed step. If that step
                                        // stayed inside (iteration limit reached), the search is
                                        // skipped and the fraction stays at 0.5 until the fixes below.
                                        if (xn1 * xn1 + yn1 * yn1 > 4)
                                        {
                                            if (middle_x * middle_x + middle_y * middle_y <= 4)
                                            {
                                                inside_x = middle_x;
                                                inside_y = middle_y;

                                                fraction = fraction + step;
                                            }
                                            else
                                            {
                                                outside_x = middle_x;
                                                outside_y = middle_y;

                                                fraction = fraction - step;
                                            }
                                        }
                                    }

                                    // A point stopped by the limit gets fraction 1, so at number
                                    // 1000 its coloured value is 1001 + 1.
                                    if (counter_1 > number)
                                    {
                                        fraction = 1;
                                    }

                                    // A point that starts past radius 2 takes no step, so there is
                                    // no segment to search and its fraction is 0. An escaped point
                                    // keeps the searched fraction.
                                    if (counter_1 == 0)
                                    {
                                        fraction = 0;
                                    }
                                }

                                // Colouring is the same as in button6: global offsets and rates
                                // applied to count + fraction.
                                counter_1 = (int)(counter_1 * color_vol2);

                                if (color_mode == 0)
                                {
                                    while (counter_1 >= 255)
                                    {
                                        counter_1 = counter_1 - 255;
                                    }

                                    red = (byte)counter_1;
                                    green = (byte)counter_1;
                                    blue = (byte)counter_1;
                                }


                                if (color_mode == 1)
                                {

                                    int color_H2 = (int)((counter_1 + fraction) * color_H + start_color_H);
                                    int color_S2 = (int)((counter_1 + fraction) * color_S + start_color_S);
                                    int color_V2 = (int)((counter_1 + fraction) * color_V + start_color_V);

                                    double[] outHSV = HSV(color_H2, color_S2, color_V2);

                                    red = (byte)outHSV[0];
                                    green = (byte)outHSV[1];
                                    blue = (byte)outHSV[2];
                                }

                                if (color_mode == 2)
                                {

                                    int color_H2 = (int)((counter_1 + fraction) * color_H + start_color_H);
                                    int color_S2 = (int)((counter_1 + fraction) * color_S + start_color_S);
                                    int color_V2 = (int)((counter_1 + fraction) * color_V + start_color_V);

                                    double[] outHSV = HSV2(color_H2, color_S2, color_V2);

                                    red = (byte)outHSV[0];
                                    green = (byte)outHSV[1];
                                    blue = (byte)outHSV[2];
                                }


                                counter_1 = 0;

                                //書き込む
                                bw.Write(blue);
                                bw.Write(green);
                                bw.Write(red);

                                pct = (float)(xx + yy * width) / (height * width);

                            }
                            bw.Write(new byte[width % 4]);
                        }
                        iscompleted = true;
                        isrunning = false;

                        bw.Close();
                        bw.Dispose();
                    }
                });
                task.ContinueWith(t => { isrunning = false; }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>
        /// Flips the folding option between 0 and 1, but only while no render runs. The
        /// timer updates the caption.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (isrunning == false && isrendering == false)
            {
                if (is_absolute == 0)
                {
                    is_absolute = 1;
                }
                else
                {
                    if (is_absolute == 1)
                    {
                        is_absolute = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Flips the smoothing option between 0 and 1, only while no render runs.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (isrunning == false && isrendering == false)
            {
                if (is_smooth == 0)
                {
                    is_smooth = 1;
                }
                else
                {
                    if (is_smooth == 1)
                    {
                        is_smooth = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Exports raw data for later colouring. The .mandel file holds the width and height as
        /// 32-bit integers, then one little-endian double per pixel, row 0 first, with no padding.
        /// Each double is the step count plus the smoothing fraction, not scaled by the colour
        /// density, so button11 can recolour it.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            if (isrunning == false && isrendering == false)
            {
                iscompleted = false;
                isrunning = true;
                var task = Task.Factory.StartNew(() =>
                {
                    string str;

                    str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
    + "\\mandelbrot\\" + year + "-" + month + "-" + day + "-" + hours + "-" + minutes + "-" + seconds + "-" + milliseconds + ".mandel";

                    using (System.IO.FileStream fs = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                    {
                        height = height_px;
                        width = width_px;

                        decimal this_x = 0, this_y = 0;
                        int counter_1 = 0;

                        decimal outside_x = 0, outside_y = 0, inside_x = 0, inside_y = 0;

                        // Header of the data file; button11 reads these two ints back first.
                        bw.Write(width_px);
                        bw.Write(height_px);

                        double value = 0;

                        //情報を書き込む
                        for (int yy = 0; yy < height; yy++)
                        {
                            for (int xx = 0; xx < width; xx++)
                            {

                                Pix = xx;
                                Piy = yy;

                                if (ismandel == false)
                                {
                                    this_x = center_x - width_m + width_m * 2 * xx / width;
                                    this_y = center_y - height_m + height_m * 2 * yy / height;

                                    xn = x_start;
                                    yn = y_start;
                                }

                                if (ismandel == true)
                                {
                                    xn = center_x - width_m + width_m * 2 * xx / width;
                                    yn = center_y - height_m + height_m * 2 * yy / height;

                                    this_x = x_start;
                                    this_y = y_start;
                                }

                                while (xn * xn + yn * yn < 4)
                                {

                                    if (is_absolute == 1)
                                    {
                                        if (xn < 0)
                                        {
                                            xn = -xn;
                                        }
                                        if (yn < 0)
                                        {
                                            yn = -yn;
                                        }
                                    }

                                    xn1 = xn * xn - yn * yn + this_x;
                                    yn1 = 2 * xn * yn + this_y;

                                    inside_x = xn;
                                    inside_y = yn;

                                    outside_x = xn1;
                                    outside_y = yn1;

                                    xn = xn1;
                                    yn = yn1;

                                    counter_1++;

                                    if (counter_1 > number)
                                    {
                                        break;
                                    }

                                }

                                double fraction = 0.5;
                                double first_step = 0.25;
                                double step = 0;

                                if (is_smooth == 1)
                                {

                                    Decimal middle_x = 0, middle_y = 0;

                                    for (int i = 0; i < 10; i++)
                                    {
                                        step = first_step;
                                        for (int j = 0; j < i; j++)
                                        {
                                            step = step / 2;
                                        }

                                        middle_x = (outside_x + inside_x) / 2;
                                        middle_y = (outside_y + inside_y) / 2;

                                        // Same guarded search as button7: skipped when the last
                                        // step stayed inside.
                                        if (xn1 * xn1 + yn1 * yn1 > 4)
                                        {
                                            if (middle_x * middle_x + middle_y * middle_y <= 4)
                                            {
                                                inside_x = middle_x;
                                                inside_y = middle_y;

                                                fraction = fraction + step;
                                            }
                                            else
                                            {
                                                outside_x = middle_x;
                                                outside_y = middle_y;

                                                fraction = fraction - step;
                                            }
                                        }

                                    }

                                    if (counter_1 > number)
                                    {
                                        fraction = 1;
                                    }

                                    if (counter_1 == 0)
                                    {
                                        fraction = 0;
                                    }
                                }

                                // Stored value. With number 1000 and smoothing on, a point that
                                // never escapes stores 1002 (count 1001 plus fraction 1); with
                                // smoothing off, every point stores count + 0.5.
                                value = counter_1 + fraction;
                                counter_1 = 0;

                                //書き込む
                                bw.Write(value);

                                pct = (float)(xx + yy * width) / (height * width);

                            }
                        }
                        iscompleted = true;
                        isrunning = false;

                        bw.Close();
                        bw.Dispose();
                    }
                });
                task.ContinueWith(t => { isrunning = false; }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>
        /// Builds a bitmap from a .mandel file named in the text box. Width and height come from
        /// the file, then each stored double is scaled by the colour density and coloured with the
        /// current mode and colour settings.
        /// </summary>
        private void button11_Click(object sender, EventArgs e) //データからbmpを書き出す
        {
            if (isrunning == false && isrendering == false)
            {
                iscompleted = false;
                isrunning = true;
                var task = Task.Factory.StartNew(() =>
                {
                    string str;

                    // Output name from the time fields, as for the other single images.
                    str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
    + "\\mandelbrot\\" + year + "-" + month + "-" + day + "-" + hours + "-" + minutes + "-" + seconds + "-" + milliseconds + ".bmp";

                    using (System.IO.FileStream fs = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                    {
                        int file_size = 0;
                        short reserved1 = 0, reserved2 = 0;
                        int start_add = 54, info_data_size = 40;

                        short planes = 1;
                        short bits_per_pixel = 24;
                        int compression_mode = 0;
                        int image_size = 3780;
                        int pixels_per_metre_y = 3780;
                        int pixels_per_metre_x = 3780;
                        int colors_used = 0, important_colors = 0;

                        // These are overwritten by the file's own size a few lines down.
                        height = height_px;
                        width = width_px;

                        int counter_1 = 0;

                        byte red = 0, green = 0, blue = 0;

                        double value = 0;

                        // The data file is looked up in the same desktop folder as the outputs,
                        // under the text box name plus .mandel.
                        string file2_str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
            + "\\mandelbrot\\" + fileName.Text + ".mandel";

                        // A name that does not exist throws FileNotFoundException here, and a file
                        // that is too short throws EndOfStreamException in the reads below. Either
                        // ends the task, and the using declarations close the reader.
                        using System.IO.FileStream fs2 = new System.IO.FileStream(file2_str, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        using System.IO.BinaryReader br = new System.IO.BinaryReader(fs2);

                        // The file's size replaces width_px and height_px for this image; the
                        // edited pixel size is not used.
                        width = br.ReadInt32();
                        height = br.ReadInt32();

                        //データの大きさを計算する
                        file_size = start_add + (width * 3 + width % 4) * height;

                        System.IO.File.Delete("test.bmp");


                        //ヘッダを書き込む
                        bw.Write(System.Text.Encoding.ASCII.GetBytes("BM"));//ビットマップデータかどうか
                        bw.Write(file_size);//このファイルの大きさ
                        bw.Write(reserved1);//0バイトデータ
                        bw.Write(reserved2);//0バイトデータ
                        bw.Write(start_add);//このデータが始まるまでの大きさ

                        //ヘッダ情報を書き込む
                        bw.Write(info_data_size);//ここのデータの大きさ
                        bw.Write(width);//画像内の横ドット数
                        bw.Write(height);//画像内の縦ドット数
                        bw.Write(planes);
                        bw.Write(bits_per_pixel);
                        bw.Write(compression_mode);
                        bw.Write(image_size);
                        bw.Write(pixels_per_metre_x);
                        bw.Write(pixels_per_metre_y);
                        bw.Write(colors_used);
                        bw.Write(important_colors);

                        //情報を書き込む
                        for (int yy2 = 0; yy2 < height; yy2++)
                        {
                            // Reads one stored double per pixel in the order the exporters wrote
                            // them, row 0 first. Only the bitmap rows get padding; the data file
                            // has none.
                            for (int xx2 = 0; xx2 < width; xx2++)
                            {
                                //データを読み取る
                                value = br.ReadDouble();

                                // The stored value is scaled by the colour density and truncated,
                                // and its fraction is kept: 12.4 at density 2 becomes 24.4.
                                counter_1 = (int)(value * color_vol2);
                                value = counter_1 + (value - (int)value);

                                if (color_mode == 0)
                                {
                                    // The grey mode wraps the scaled double itself into [0, 255)
                                    // before the byte cast. 600.7 becomes 90.7 and is written as
                                    // 90.
                                    while (value >= 255)
                                    {
                                        value = value - 255;
                                    }

                                    red = (byte)value;
                                    green = (byte)value;
                                    blue = (byte)value;
                                }

                                if (color_mode == 1)
                                {

                                    // The colour modes use the scaled count with its fraction, so
                                    // reloaded images keep the smooth shading from export time.
                                    int color_H2 = (int)(value * color_H + start_color_H);
                                    int color_S2 = (int)(value * color_S + start_color_S);
                                    int color_V2 = (int)(value * color_V + start_color_V);

                                    double[] outHSV = HSV(color_H2, color_S2, color_V2);

                                    red = (byte)outHSV[0];
                                    green = (byte)outHSV[1];
                                    blue = (byte)outHSV[2];
                                }

                                if (color_mode == 2)
                                {

                                    // HSV2 gets the same scaled value with its fraction as mode 1.
                                    int color_H2 = (int)(value * color_H + start_color_H);
                                    int color_S2 = (int)(value * color_S + start_color_S);
                                    int color_V2 = (int)(value * color_V + start_color_V);

                                    double[] outHSV = HSV2(color_H2, color_S2, color_V2);

                                    red = (byte)outHSV[0];
                                    green = (byte)outHSV[1];
                                    blue = (byte)outHSV[2];
                                }


                                counter_1 = 0;

                                //書き込む
                                bw.Write(blue);
                                bw.Write(green);
                                bw.Write(red);

                                pct = (float)(xx2 + yy2 * width) / (height * width);

                            }
                            bw.Write(new byte[width % 4]);
                        }

                        iscompleted = true;
                        isrunning = false;


                        // The reader is closed here by hand. Its using declaration closes it when
                        // a read throws.
                        br.Close();
                        bw.Close();

                        bw.Dispose();
                        br.Dispose();
                    }
                });
                task.ContinueWith(t => { isrunning = false; }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>
        /// Data export like button10, but each step is the polar power z^POW + c of button6. The
        /// file format is identical, so button11 loads either kind.
        /// </summary>
        private void button12_Click(object sender, EventArgs e) //2乗以外データ書き出し
        {
            if (isrunning == false && isrendering == false)
            {
                iscompleted = false;
                isrunning = true;
                var task = Task.Factory.StartNew(() =>
                {
                    string str;

                    str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
    + "\\mandelbrot\\" + year + "-" + month + "-" + day + "-" + hours + "-" + minutes + "-" + seconds + "-" + milliseconds + ".mandel";

                    using (System.IO.FileStream fs = new System.IO.FileStream(str, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                    {
                        decimal pi = 3.14159265358979m;

                        height = height_px;
                        width = width_px;

                        decimal this_x = 0, this_y = 0;
                        int counter_1 = 0;

                        decimal outside_x = 0, outside_y = 0, inside_x = 0, inside_y = 0;

                        // Same two-int header as button10.
                        bw.Write(width_px);
                        bw.Write(height_px);

                        double value = 0;

                        //情報を書き込む
                        for (int yy = 0; yy < height; yy++)
                        {
                            for (int xx = 0; xx < width; xx++)
                            {

                                Pix = xx;
                                Piy = yy;

                                if (ismandel == false)
                                {
                                    this_x = center_x - width_m + width_m * 2 * xx / width;
                                    this_y = center_y - height_m + height_m * 2 * yy / height;

                                    xn = x_start;
                                    yn = y_start;
                                }

                                if (ismandel == true)
                                {
                                    xn = center_x - width_m + width_m * 2 * xx / width;
                                    yn = center_y - height_m + height_m * 2 * yy / height;

                                    this_x = x_start;
                                    this_y = y_start;
                                }

                                while (xn * xn + yn * yn < 4)
                                {
                                    if (is_absolute == 1)
                                    {
                                        if (xn < 0)
                                        {
                                            xn = -xn;
                                        }
                                        if (yn < 0)
                                        {
                                            yn = -yn;
                                        }
                                    }

                                    // Power step as in button6: zero check, capped R, the
                                    // imaginary-axis case, Atan2, then the polar form.
                                    if (xn * xn + yn * yn == 0)
                                    {
                                        R = 0;
                                    }
                                    else
                                    {
                                        R = Math.Pow(Math.Sqrt((double)(xn * xn + yn * yn)), POW);
                                    }

                                    if (R > 100000000)
                                    {
                                        R = 100000000;
                                    }

                                    if (xn == 0)
                                    {
                                        if (yn <= 0)
                                        {
                                            rotation2 = -(double)pi / 2;
                                        }
                                        else
                                        {
                                            rotation2 = (double)pi / 2;
                                        }
                                    }
                                    else
                                    {
                                        rotation2 = Math.Atan2((double)yn, (double)xn);
                                    }


                                    xn1 = (decimal)(R * Math.Cos(rotation2 * POW) + (double)this_x);
                                    yn1 = (decimal)(R * Math.Sin(rotation2 * POW) + (double)this_y);


                                    inside_x = xn;
                                    inside_y = yn;

                                    outside_x = xn1;
                                    outside_y = yn1;

                                    xn = xn1;
                                    yn = yn1;

                                    counter_1++;

                                    if (counter_1 > number)
                                    {
                                        break;
                                    }

                                }

                                double fraction = 0.5;
                                double first_step = 0.25;
                                double step = 0;

                                if (is_smooth == 1)
                                {

                                    Decimal middle_x = 0, middle_y = 0;

                                    for (int i = 0; i < 10; i++)
                                    {
                                        step = first_step;
                                        for (int j = 0; j < i; j++)
                                        {
                                            step = step / 2;
                                        }

                                        middle_x = (outside_x + inside_x) / 2;
                                        middle_y = (outside_y + inside_y) / 2;

                                        // Refinement as in button7, skipped when the last step
                                        // stayed inside.
                                        if (xn1 * xn1 + yn1 * yn1 > 4)
                                        {
                                            if (middle_x * middle_x + middle_y * middle_y <= 4)
                                            {
                                                inside_x = middle_x;
                                                inside_y = middle_y;

                                                fraction = fraction + step;
                                            }
                                            else
                                            {
                                                outside_x = middle_x;
                                                outside_y = middle_y;

                                                fraction = fraction - step;
                                            }
                                        }

                                    }

                                    if (counter_1 > number)
                                    {
                                        fraction = 1;
                                    }

                                    if (counter_1 == 0)
                                    {
                                        fraction = 0;
                                    }
                                }

                                value = counter_1 + fraction;
                                counter_1 = 0;

                                //書き込む
                                bw.Write(value);

                                pct = (float)(xx + yy * width) / (height * width);

                            }
                        }

                    }
                    // Unlike the other single tasks, the done flags are set after the using block,
                    // so isrunning clears only once the data file is closed.
                    iscompleted = true;
                    isrunning = false;
                });
                task.ContinueWith(t => { isrunning = false; }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>
        /// Controls created by InitializeComponent. The handlers above read and write their Text,
        /// and the timer rewrites most captions on every tick.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button Down;
        private System.Windows.Forms.Button Up;
        private System.Windows.Forms.Button Right1;
        private System.Windows.Forms.Button Left1;
        private System.Windows.Forms.Button Left2;
        private System.Windows.Forms.Button Right2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label Centx;
        private System.Windows.Forms.Label Centy;
        private System.Windows.Forms.Label Width1;
        private System.Windows.Forms.Label Height1;
        private System.Windows.Forms.Label Startx;
        private System.Windows.Forms.Label Starty;
        private System.Windows.Forms.Label Rotate;
        private System.Windows.Forms.Label Num;
        private System.Windows.Forms.Label Widthp;
        private System.Windows.Forms.Label heightp;
        private System.Windows.Forms.Label colorvol;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label labelv2;
        private System.Windows.Forms.Label labels2;
        private System.Windows.Forms.Label labelh2;
        private System.Windows.Forms.Label labelv1;
        private System.Windows.Forms.Label labels1;
        private System.Windows.Forms.Label labelh1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox fileName;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label labeltime;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;

        /// <summary>
        /// Container that owns the timer and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container, including the timer, then the form and its controls
        /// through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, links each Click to its handler, sets the timer to 10
        /// ms and registers Form1_Load, which starts it. The captions set here for button2,
        /// button3, button8 and button9 are replaced by the timer on its first tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.Down = new System.Windows.Forms.Button();
            this.Up = new System.Windows.Forms.Button();
            this.Right1 = new System.Windows.Forms.Button();
            this.Left1 = new System.Windows.Forms.Button();
            this.Left2 = new System.Windows.Forms.Button();
            this.Right2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.Centx = new System.Windows.Forms.Label();
            this.Centy = new System.Windows.Forms.Label();
            this.Width1 = new System.Windows.Forms.Label();
            this.Height1 = new System.Windows.Forms.Label();
            this.Startx = new System.Windows.Forms.Label();
            this.Starty = new System.Windows.Forms.Label();
            this.Rotate = new System.Windows.Forms.Label();
            this.Num = new System.Windows.Forms.Label();
            this.Widthp = new System.Windows.Forms.Label();
            this.heightp = new System.Windows.Forms.Label();
            this.colorvol = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.labelv2 = new System.Windows.Forms.Label();
            this.labels2 = new System.Windows.Forms.Label();
            this.labelh2 = new System.Windows.Forms.Label();
            this.labelv1 = new System.Windows.Forms.Label();
            this.labels1 = new System.Windows.Forms.Label();
            this.labelh1 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.fileName = new System.Windows.Forms.TextBox();
            this.button5 = new System.Windows.Forms.Button();
            this.labeltime = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.button1.Location = new System.Drawing.Point(12, 1093);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(714, 47);
            this.button1.TabIndex = 0;
            this.button1.Text = "書き出し";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);

            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 1003);
            this.label1.MaximumSize = new System.Drawing.Size(1000, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(252, 87);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);

            this.button2.Location = new System.Drawing.Point(12, 945);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(711, 48);
            this.button2.TabIndex = 2;
            this.button2.Text = "マンデルブロ集合";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);

            this.Down.Location = new System.Drawing.Point(535, 834);
            this.Down.Name = "Down";
            this.Down.Size = new System.Drawing.Size(85, 42);
            this.Down.TabIndex = 3;
            this.Down.Text = "↓";
            this.Down.UseVisualStyleBackColor = true;
            this.Down.Click += new System.EventHandler(this.Down_Click);

            this.Up.Location = new System.Drawing.Point(535, 742);
            this.Up.Name = "Up";
            this.Up.Size = new System.Drawing.Size(85, 42);
            this.Up.TabIndex = 4;
            this.Up.Text = "↑";
            this.Up.UseVisualStyleBackColor = true;
            this.Up.Click += new System.EventHandler(this.Up_Click);

            this.Right1.Location = new System.Drawing.Point(580, 786);
            this.Right1.Name = "Right1";
            this.Right1.Size = new System.Drawing.Size(85, 42);
            this.Right1.TabIndex = 5;
            this.Right1.Text = "→";
            this.Right1.UseVisualStyleBackColor = true;
            this.Right1.Click += new System.EventHandler(this.Right1_Click);

            this.Left1.Location = new System.Drawing.Point(489, 786);
            this.Left1.Name = "Left1";
            this.Left1.Size = new System.Drawing.Size(85, 42);
            this.Left1.TabIndex = 6;
            this.Left1.Text = "←";
            this.Left1.UseVisualStyleBackColor = true;
            this.Left1.Click += new System.EventHandler(this.Left1_Click);

            this.Left2.Location = new System.Drawing.Point(431, 742);
            this.Left2.Name = "Left2";
            this.Left2.Size = new System.Drawing.Size(52, 134);
            this.Left2.TabIndex = 7;
            this.Left2.Text = "＜＜";
            this.Left2.UseVisualStyleBackColor = true;
            this.Left2.Click += new System.EventHandler(this.Left2_Click);

            this.Right2.Location = new System.Drawing.Point(671, 742);
            this.Right2.Name = "Right2";
            this.Right2.Size = new System.Drawing.Size(52, 134);
            this.Right2.TabIndex = 8;
            this.Right2.Text = "＞＞";
            this.Right2.UseVisualStyleBackColor = true;
            this.Right2.Click += new System.EventHandler(this.Right2_Click);

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 858);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 18);
            this.label2.TabIndex = 9;
            this.label2.Text = "label2";

            this.Centx.AutoSize = true;
            this.Centx.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Centx.Location = new System.Drawing.Point(740, 2);
            this.Centx.MaximumSize = new System.Drawing.Size(1500, 70);
            this.Centx.Name = "Centx";
            this.Centx.Size = new System.Drawing.Size(131, 49);
            this.Centx.TabIndex = 10;
            this.Centx.Text = "centx";

            this.Centy.AutoSize = true;
            this.Centy.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Centy.Location = new System.Drawing.Point(740, 51);
            this.Centy.MaximumSize = new System.Drawing.Size(1500, 70);
            this.Centy.Name = "Centy";
            this.Centy.Size = new System.Drawing.Size(131, 49);
            this.Centy.TabIndex = 11;
            this.Centy.Text = "centx";

            this.Width1.AutoSize = true;
            this.Width1.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Width1.Location = new System.Drawing.Point(740, 100);
            this.Width1.Name = "Width1";
            this.Width1.Size = new System.Drawing.Size(131, 49);
            this.Width1.TabIndex = 12;
            this.Width1.Text = "centx";

            this.Height1.AutoSize = true;
            this.Height1.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Height1.Location = new System.Drawing.Point(740, 149);
            this.Height1.Name = "Height1";
            this.Height1.Size = new System.Drawing.Size(131, 49);
            this.Height1.TabIndex = 13;
            this.Height1.Text = "centx";

            this.Startx.AutoSize = true;
            this.Startx.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Startx.Location = new System.Drawing.Point(740, 198);
            this.Startx.Name = "Startx";
            this.Startx.Size = new System.Drawing.Size(131, 49);
            this.Startx.TabIndex = 14;
            this.Startx.Text = "centx";

            this.Starty.AutoSize = true;
            this.Starty.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Starty.Location = new System.Drawing.Point(740, 241);
            this.Starty.Name = "Starty";
            this.Starty.Size = new System.Drawing.Size(131, 49);
            this.Starty.TabIndex = 15;
            this.Starty.Text = "centx";

            this.Rotate.AutoSize = true;
            this.Rotate.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Rotate.Location = new System.Drawing.Point(740, 293);
            this.Rotate.Name = "Rotate";
            this.Rotate.Size = new System.Drawing.Size(131, 49);
            this.Rotate.TabIndex = 16;
            this.Rotate.Text = "centx";

            this.Num.AutoSize = true;
            this.Num.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Num.Location = new System.Drawing.Point(740, 342);
            this.Num.Name = "Num";
            this.Num.Size = new System.Drawing.Size(131, 49);
            this.Num.TabIndex = 17;
            this.Num.Text = "centx";

            this.Widthp.AutoSize = true;
            this.Widthp.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Widthp.Location = new System.Drawing.Point(740, 391);
            this.Widthp.Name = "Widthp";
            this.Widthp.Size = new System.Drawing.Size(131, 49);
            this.Widthp.TabIndex = 18;
            this.Widthp.Text = "centx";

            this.heightp.AutoSize = true;
            this.heightp.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.heightp.Location = new System.Drawing.Point(740, 440);
            this.heightp.Name = "heightp";
            this.heightp.Size = new System.Drawing.Size(131, 49);
            this.heightp.TabIndex = 19;
            this.heightp.Text = "centx";

            this.colorvol.AutoSize = true;
            this.colorvol.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorvol.Location = new System.Drawing.Point(740, 497);
            this.colorvol.Name = "colorvol";
            this.colorvol.Size = new System.Drawing.Size(142, 49);
            this.colorvol.TabIndex = 20;
            this.colorvol.Text = "label3";

            this.button3.Location = new System.Drawing.Point(12, 891);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(711, 48);
            this.button3.TabIndex = 21;
            this.button3.Text = "color_mode";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);

            this.labelv2.AutoSize = true;
            this.labelv2.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelv2.Location = new System.Drawing.Point(740, 785);
            this.labelv2.Name = "labelv2";
            this.labelv2.Size = new System.Drawing.Size(131, 49);
            this.labelv2.TabIndex = 27;
            this.labelv2.Text = "centx";

            this.labels2.AutoSize = true;
            this.labels2.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labels2.Location = new System.Drawing.Point(740, 742);
            this.labels2.Name = "labels2";
            this.labels2.Size = new System.Drawing.Size(131, 49);
            this.labels2.TabIndex = 26;
            this.labels2.Text = "centx";

            this.labelh2.AutoSize = true;
            this.labelh2.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelh2.Location = new System.Drawing.Point(740, 693);
            this.labelh2.Name = "labelh2";
            this.labelh2.Size = new System.Drawing.Size(131, 49);
            this.labelh2.TabIndex = 25;
            this.labelh2.Text = "centx";

            this.labelv1.AutoSize = true;
            this.labelv1.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelv1.Location = new System.Drawing.Point(740, 644);
            this.labelv1.Name = "labelv1";
            this.labelv1.Size = new System.Drawing.Size(131, 49);
            this.labelv1.TabIndex = 24;
            this.labelv1.Text = "centx";

            this.labels1.AutoSize = true;
            this.labels1.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labels1.Location = new System.Drawing.Point(740, 595);
            this.labels1.Name = "labels1";
            this.labels1.Size = new System.Drawing.Size(131, 49);
            this.labels1.TabIndex = 23;
            this.labels1.Text = "centx";

            this.labelh1.AutoSize = true;
            this.labelh1.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelh1.Location = new System.Drawing.Point(740, 546);
            this.labelh1.Name = "labelh1";
            this.labelh1.Size = new System.Drawing.Size(131, 49);
            this.labelh1.TabIndex = 22;
            this.labelh1.Text = "centx";

            this.button4.Location = new System.Drawing.Point(749, 1093);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(711, 47);
            this.button4.TabIndex = 28;
            this.button4.Text = "書き出し(連番)";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);

            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 693);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 49);
            this.label3.TabIndex = 38;
            this.label3.Text = "centx";

            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(1320, 777);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(131, 49);
            this.label25.TabIndex = 37;
            this.label25.Text = "centx";

            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(1320, 728);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(131, 49);
            this.label24.TabIndex = 36;
            this.label24.Text = "centx";

            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(1320, 679);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(131, 49);
            this.label23.TabIndex = 35;
            this.label23.Text = "centx";

            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(1320, 627);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(131, 49);
            this.label22.TabIndex = 34;
            this.label22.Text = "centx";

            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(1320, 584);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(131, 49);
            this.label21.TabIndex = 33;
            this.label21.Text = "centx";

            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(1320, 535);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(131, 49);
            this.label20.TabIndex = 32;
            this.label20.Text = "centx";

            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(1320, 486);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(131, 49);
            this.label19.TabIndex = 31;
            this.label19.Text = "centx";

            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(1320, 437);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(131, 49);
            this.label18.TabIndex = 30;
            this.label18.Text = "centx";

            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(1320, 388);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(131, 49);
            this.label17.TabIndex = 29;
            this.label17.Text = "centx";

            this.fileName.Location = new System.Drawing.Point(749, 1062);
            this.fileName.Name = "fileName";
            this.fileName.Size = new System.Drawing.Size(711, 25);
            this.fileName.TabIndex = 39;
            this.fileName.TextChanged += new System.EventHandler(this.fileName_TextChanged);

            this.button5.Location = new System.Drawing.Point(12, 1146);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(711, 48);
            this.button5.TabIndex = 40;
            this.button5.Text = "魔法のボタン";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);

            this.labeltime.AutoSize = true;
            this.labeltime.Font = new System.Drawing.Font("Century Gothic", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labeltime.Location = new System.Drawing.Point(1459, 825);
            this.labeltime.MaximumSize = new System.Drawing.Size(1000, 200);
            this.labeltime.Name = "labeltime";
            this.labeltime.Size = new System.Drawing.Size(154, 58);
            this.labeltime.TabIndex = 41;
            this.labeltime.Text = "centx";

            this.button6.Location = new System.Drawing.Point(749, 1146);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(714, 47);
            this.button6.TabIndex = 42;
            this.button6.Text = "書き出し(2乗以外)";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);

            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Century Gothic", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 9);
            this.label4.MaximumSize = new System.Drawing.Size(1500, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 49);
            this.label4.TabIndex = 43;
            this.label4.Text = "centx";
            this.label4.Click += new System.EventHandler(this.label4_Click);

            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 754);
            this.label5.MaximumSize = new System.Drawing.Size(1000, 400);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 18);
            this.label5.TabIndex = 44;
            this.label5.Text = "label5";

            this.button7.Location = new System.Drawing.Point(1469, 1147);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(711, 47);
            this.button7.TabIndex = 45;
            this.button7.Text = "button7";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);

            this.button8.Location = new System.Drawing.Point(730, 891);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(730, 48);
            this.button8.TabIndex = 46;
            this.button8.Text = "通常";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);

            this.button9.Location = new System.Drawing.Point(733, 945);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(730, 48);
            this.button9.TabIndex = 47;
            this.button9.Text = "通常";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);

            this.button10.Location = new System.Drawing.Point(1469, 1093);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(711, 48);
            this.button10.TabIndex = 48;
            this.button10.Text = "データ書き出し";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);

            this.button11.Location = new System.Drawing.Point(1469, 1039);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(711, 48);
            this.button11.TabIndex = 49;
            this.button11.Text = "読み込み";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);

            this.button12.Location = new System.Drawing.Point(1469, 985);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(711, 48);
            this.button12.TabIndex = 50;
            this.button12.Text = "2乗以外データ書き出し";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(2190, 1250);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.labeltime);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.fileName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.labelv2);
            this.Controls.Add(this.labels2);
            this.Controls.Add(this.labelh2);
            this.Controls.Add(this.labelv1);
            this.Controls.Add(this.labels1);
            this.Controls.Add(this.labelh1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.colorvol);
            this.Controls.Add(this.heightp);
            this.Controls.Add(this.Widthp);
            this.Controls.Add(this.Num);
            this.Controls.Add(this.Rotate);
            this.Controls.Add(this.Starty);
            this.Controls.Add(this.Startx);
            this.Controls.Add(this.Height1);
            this.Controls.Add(this.Width1);
            this.Controls.Add(this.Centy);
            this.Controls.Add(this.Centx);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Right2);
            this.Controls.Add(this.Left2);
            this.Controls.Add(this.Left1);
            this.Controls.Add(this.Right1);
            this.Controls.Add(this.Up);
            this.Controls.Add(this.Down);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
