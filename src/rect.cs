namespace BDF2007
{
    /// <summary>
    /// Plain mutable value type; copies are independent, so changing a Rect read through a property
    /// alters only the copy.
    /// </summary>
    public struct Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect(int left_, int top_, int right_, int bottom_)
        {
            this.Left = left_;
            this.Top = top_;
            this.Right = right_;
            this.Bottom = bottom_;
        }
        /// <summary>Drawing code gives float edges; they are cut to whole pixels.</summary>
        public Rect(float left_, float top_, float right_, float bottom_)
            : this((int)left_, (int)top_, (int)right_, (int)bottom_) { }

        // The SDK's drawing calls take its float Rect; code written for it hands one to an int Rect.
        public static implicit operator Yanesdk.Draw.Rect(Rect r)
        {
            return new Yanesdk.Draw.Rect(r.Left, r.Top, r.Right, r.Bottom);
        }
        public static implicit operator Rect(Yanesdk.Draw.Rect r)
        {
            return new Rect(r.Left, r.Top, r.Right, r.Bottom);
        }
        public void SetRect(int left_, int top_, int right_, int bottom_)
        {
            this.Left = left_;
            this.Top = top_;
            this.Right = right_;
            this.Bottom = bottom_;
        }

        public int Width
        {
            get { return this.Right - this.Left; }
        }

        public int Height
        {
            get { return this.Bottom - this.Top; }
        }

        /// <summary>
        /// 指定した座標がRectの内部にあるか返す
        /// </summary>
        /// <param name="x">調べるx座標</param>
        /// <param name="y">調べるy座標</param>
        /// <returns>内部ならtrue、外部ならfalse</returns>
        public bool IsIn(int x, int y)
        {
            // Half-open test: Left and Top count as inside, Right and Bottom do not, so a 64-wide
            // rect starting at 0 covers x from 0 to 63.
            return (this.Left <= x && x < Right && this.Top <= y && y < this.Bottom);
        }
    }
}
