// Stand-in for Yanesdk (the game SDK, not to be had): a WinForms window and System.Drawing
// drawing in place of its SDL window and OpenGL renderer.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Yanesdk.Input;
using Yanesdk.System;

namespace Yanesdk.Draw
{
    public interface ITexture { }

    public interface IDrawLayer
    {
        void OnDraw(Screen2DGl screen, int x, int y);
    }

    public class Rect
    {
        public float Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(float left, float top, float right, float bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }
    }

    public class Point
    {
        public float X, Y;
        public Point(float x, float y) { X = x; Y = y; }
    }

    public class Size
    {
        public float Cx, Cy;
        public Size(float cx, float cy) { Cx = cx; Cy = cy; }
    }

    public struct Color4ub
    {
        public byte R, G, B, A;
        public Color4ub(byte r, byte g, byte b, byte a) { R = r; G = g; B = b; A = a; }
    }

    public enum FontKind { MSP_GOTHIC }

    /// <summary>A picture in memory.</summary>
    public class Surface
    {
        public Bitmap Bitmap;
        public Surface(Bitmap bitmap) { Bitmap = bitmap; }
    }

    public class TextureLoader { }
    public class SmartTextureLoader { }

    /// <summary>The pixel whose colour becomes transparent when the texture is loaded.</summary>
    public class ColorKey
    {
        internal bool isSet;
        internal int x, y;
        public void SetColorKey(int x, int y) { isSet = true; this.x = x; this.y = y; }
    }

    public class GlTexture : CachedObject, ITexture
    {
        internal Bitmap bitmap;
        readonly ColorKey colorKey = new ColorKey();
        public ColorKey ColorKey { get { return colorKey; } }
        public float Width { get { return bitmap == null ? 0 : bitmap.Width; } }
        public float Height { get { return bitmap == null ? 0 : bitmap.Height; } }

        /// <summary>Reads an image through FileSys; a missing file leaves the texture empty.</summary>
        public void Load(string path)
        {
            byte[] data = FileSys.Read(path);
            if (data == null) { global::System.Console.Write("no picture: " + path + "\r\n"); return; }
            using (Bitmap read = new Bitmap(new MemoryStream(data)))
            {
                bitmap = new Bitmap(read.Width, read.Height, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bitmap)) g.DrawImage(read, 0, 0, read.Width, read.Height);
            }
            if (colorKey.isSet && colorKey.x < bitmap.Width && colorKey.y < bitmap.Height)
                bitmap.MakeTransparent(bitmap.GetPixel(colorKey.x, colorKey.y));
            IsLost = false;
        }

        public void SetSurface(Surface s) { bitmap = s.Bitmap; IsLost = false; }

        public void Dispose()
        {
            if (bitmap != null) bitmap.Dispose();
            bitmap = null;
            IsLost = true;
        }
    }

    /// <summary>Renders text with an installed font.</summary>
    public class Font
    {
        global::System.Drawing.Font font = SystemFonts.DefaultFont;
        Color color = Color.White;

        public void Load(FontKind kind, int size)
        {
            font = new global::System.Drawing.Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel);
        }

        public void SetColor(int r, int g, int b) { color = Color.FromArgb(r, g, b); }

        public Surface DrawBlendedUnicode(string text)
        {
            SizeF size;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(probe)) size = g.MeasureString(text, font);
            Bitmap bmp = new Bitmap(global::System.Math.Max(1, (int)size.Width), global::System.Math.Max(1, (int)size.Height), PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(color))
            {
                g.TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.DrawString(text, font, brush, 0, 0);
            }
            return new Surface(bmp);
        }
    }

    /// <summary>The screen-shake offset, in fractions of the screen width.</summary>
    public class DrawContext
    {
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
    }

    /// <summary>Draws into an off-screen 640x480 frame that Update puts into the window.</summary>
    public class Screen2DGl
    {
        readonly Form form;
        readonly Bitmap frame = new Bitmap(640, 480, PixelFormat.Format32bppArgb);
        readonly Graphics g;
        readonly DrawContext drawContext = new DrawContext();
        Color clearColor = Color.Black;
        int r = 255, gr = 255, b = 255, a = 255;
        int lineWidth = 1;

        internal Screen2DGl(Form form)
        {
            this.form = form;
            g = Graphics.FromImage(frame);
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
        }

        public int Width { get { return frame.Width; } }
        public int Height { get { return frame.Height; } }
        public DrawContext DrawContext { get { return drawContext; } }

        public void Select() { }
        public void Unselect() { }
        /// <summary>
        /// BlendSrcAlpha does nothing in this stub, and Draw always blends by the picture's alpha
        /// and the a of SetColor. In Yanesdk, this call sets OpenGL blending to source alpha.
        /// </summary>
        public void BlendSrcAlpha() { }
        public void SetClearColor(int r, int g, int b) { clearColor = Color.FromArgb(r, g, b); }
        public void SetColor(int r, int g, int b) { SetColor(r, g, b, 255); }
        public void SetColor(int c) { SetColor(c, c, c, 255); }
        public void SetColor(int r, int g, int b, int a) { this.r = r; gr = g; this.b = b; this.a = a; }
        public void GetColor(out int r, out int g, out int b) { r = this.r; g = gr; b = this.b; }
        public void SetLineWidth(int width) { lineWidth = width; }

        global::System.Drawing.Font textFont;

        /// <summary>Called every frame for the overlays: the font is made again only when the size changes.</summary>
        public void DrawString(string text, int x, int y, int size)
        {
            if (textFont == null || textFont.Size != size)
                textFont = new global::System.Drawing.Font(FontFamily.GenericMonospace, size, GraphicsUnit.Pixel);
            using (Brush brush = new SolidBrush(Color.FromArgb(a, r, gr, b)))
                g.DrawString(text, textFont, brush, x + OffX, y + OffY);
        }

        /// <summary>A copy of the frame as it stands.</summary>
        public Surface GetSurface() { return new Surface((Bitmap)frame.Clone()); }

        /// <summary>Puts the frame into the window, then clears it for the next one.</summary>
        public void Update()
        {
            if (form.IsDisposed) global::System.Environment.Exit(0);
            using (Graphics wg = form.CreateGraphics()) wg.DrawImageUnscaled(frame, 0, 0);
            g.Clear(clearColor);
        }

        float OffX { get { return drawContext.OffsetX * Width; } }
        float OffY { get { return drawContext.OffsetY * Width; } }

        /// <summary>The texture's picture; no texture, or an empty one, draws nothing.</summary>
        static Bitmap BitmapOf(ITexture src) { return src == null ? null : ((GlTexture)src).bitmap; }

        public void Blt(ITexture src, int x, int y)
        {
            Bitmap bmp = BitmapOf(src);
            if (bmp != null) Blt(src, x, y, new Rect(0, 0, bmp.Width, bmp.Height));
        }

        public void Blt(ITexture src, int x, int y, Rect srcRect)
        {
            Blt(src, x, y, srcRect, new Size(srcRect.Right - srcRect.Left, srcRect.Bottom - srcRect.Top));
        }

        public void Blt(ITexture src, int x, int y, Rect srcRect, Size dstSize)
        {
            Draw(src, srcRect, new RectangleF(x + OffX, y + OffY, dstSize.Cx, dstSize.Cy));
        }

        /// <summary>
        /// Turns by rad degrees and scales by rate around an anchor of the picture placed at x,y;
        /// bltMode picks the anchor in a 3x3 grid (0 top-left, 1 top-centre, 4 centre, 8 bottom-right).
        /// </summary>
        public void BltRotate(ITexture src, int x, int y, int rad, float rate, int bltMode)
        {
            Bitmap bmp = BitmapOf(src);
            if (bmp == null) return;
            float baseX = bmp.Width * (bltMode % 3) / 2f, baseY = bmp.Height * (bltMode / 3) / 2f;
            DrawRotated(src, new Rect(0, 0, bmp.Width, bmp.Height), x, y, rad, rate, baseX, baseY);
        }

        /// <summary>x,y is the top-left of the scaled picture; it turns around baseX,baseY of srcRect.</summary>
        public void BltRotate(ITexture src, int x, int y, Rect srcRect, int rad, float rate, int baseX, int baseY)
        {
            DrawRotated(src, srcRect, x + baseX * rate, y + baseY * rate, rad, rate, baseX, baseY);
        }

        void DrawRotated(ITexture src, Rect srcRect, float x, float y, int rad, float rate, float baseX, float baseY)
        {
            // The corners are turned here: Mono's DrawImage onto points leaves out the world transform.
            using (Matrix m = new Matrix())
            {
                m.Translate(x + OffX, y + OffY);
                m.Rotate(rad);
                m.Scale(rate, rate);
                Draw(src, srcRect, new RectangleF(-baseX, -baseY, srcRect.Right - srcRect.Left, srcRect.Bottom - srcRect.Top), m);
            }
        }

        void Draw(ITexture src, Rect s, RectangleF dst, Matrix turn = null)
        {
            Bitmap bmp = BitmapOf(src);
            if (bmp == null || dst.Width == 0 || dst.Height == 0 || a == 0) return;
            PointF[] corners = { dst.Location, new PointF(dst.Right, dst.Top), new PointF(dst.Left, dst.Bottom) };
            if (turn != null) turn.TransformPoints(corners);
            RectangleF from = new RectangleF(s.Left, s.Top, s.Right - s.Left, s.Bottom - s.Top);
            if (r == 255 && gr == 255 && b == 255 && a == 255)
            {
                g.DrawImage(bmp, corners, from, GraphicsUnit.Pixel);
                return;
            }
            using (ImageAttributes attr = new ImageAttributes())
            {
                ColorMatrix m = new ColorMatrix();
                m.Matrix00 = r / 255f; m.Matrix11 = gr / 255f; m.Matrix22 = b / 255f; m.Matrix33 = a / 255f;
                attr.SetColorMatrix(m);
                g.DrawImage(bmp, corners, from, GraphicsUnit.Pixel, attr);
            }
        }
    }

    /// <summary>The game's window: its client area shows the screen's frames and takes keys and mouse.</summary>
    public class SDLWindow2DGl
    {
        internal static Form Current;
        readonly Form form = new Form();
        readonly Screen2DGl screen;

        public SDLWindow2DGl()
        {
            form.StartPosition = FormStartPosition.CenterScreen;
            form.FormBorderStyle = FormBorderStyle.FixedSingle;
            form.MaximizeBox = false;
            form.KeyPreview = true;
            form.KeyDown += (s, e) => KeyBoardInput.SetKey(e.KeyCode, true);
            form.KeyUp += (s, e) => KeyBoardInput.SetKey(e.KeyCode, false);
            form.MouseDown += (s, e) => MouseInput.SetButton(e.Button, true);
            form.MouseUp += (s, e) => MouseInput.SetButton(e.Button, false);
            screen = new Screen2DGl(form);
            Current = form;
        }

        public Screen2DGl Screen { get { return screen; } }

        public void SetCaption(string caption) { form.Text = caption; }

        /// <summary>Shows the window with a width x height client area; bpp 32 asks for full screen.</summary>
        public void SetVideoMode(int width, int height, int bpp)
        {
            form.ClientSize = new global::System.Drawing.Size(width, height);
            if (bpp == 32) form.FormBorderStyle = FormBorderStyle.None;
            form.Show();
            form.Activate();
            Application.DoEvents();
        }

        public void Dispose() { form.Dispose(); }
    }

    public static class SDLFrame
    {
        /// <summary>Handles the window's pending events.</summary>
        public static void PollEvent() { Application.DoEvents(); }
    }
}
