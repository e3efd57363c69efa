/*
 * Turns a numeric effect id into a description of a flash image. Both constructors pass their
 * arguments to createFlash, which stores the draw position and the optional battler. A switch then
 * fills in the image path, source rectangle, lifetime limit, alpha and drawing flags. Nothing here
 * loads, draws or updates the image; the result is a set of public fields, and each field keeps
 * its default wherever a case does not overwrite it. Many ids reuse one image with a different
 * rectangle, or differ only in which loop flag they set.
 */
using System;
using Yanesdk.Draw;

namespace BDF2007
{
    /// <summary>
    /// Holds one flash effect's settings as public, mutable fields. The class never changes them
    /// after createFlash returns, so any later change to position, alpha or the counters is made by
    /// other code.
    /// </summary>
    internal class Game_Flash
    {
        /// <summary>
        /// Starts at 0 and is never written by this class. createFlash sets only the limit beside
        /// it, so a new flash always has LifeCount 0 and a LifeLimitCount taken from its case.
        /// </summary>
        public int LifeCount = 0;
        /// <summary>
        /// Filled in by the chosen case, and stays 0 when flash_number matches no case. Animated
        /// cases derive it from delay_frame; for example, case 4 sets delay_frame to 2 and then 4 *
        /// 2 = 8.
        /// </summary>
        public int LifeLimitCount = 0;
        /// <summary>
        /// Relative path of the image for this effect. Every case sets it, but it stays null for an
        /// id that matches no case, so code that opens it must be able to tell a known id from an
        /// unknown one.
        /// </summary>
        public String flash_pictuer_name;
        /// <summary>
        /// Source region inside the image. Every case writes all four of Top, Left, Bottom and
        /// Right, so the width is Right - Left and the height is Bottom - Top. For case 9 that
        /// gives 64 - 32 = 32 wide and 480 - 0 = 480 high. The coordinates are written field by
        /// field onto the field's default value; no Rect is constructed.
        /// </summary>
        public Rect flash_pictuer_rect;
        /// <summary>
        /// draw_x and draw_y hold the x and y passed to the constructor, copied as given; no case
        /// changes them.
        /// </summary>
        public int draw_x;
        public int draw_y;
        /// <summary>
        /// Defaults to 1. Only cases 6, 14 and 26 raise it to 2, and no other case touches it.
        /// </summary>
        public int LoopFrameValue = 1;
        /// <summary>
        /// The three loop flags default to false, and each case sets at most one of them:
        /// DrawLeftLoop for ids 7, 18, 31 and 53, DrawRightLoop for 8, 19, 32 and 54, and
        /// DrawTopLoop for 12, 43, 66 and 69.
        /// </summary>
        public bool DrawLeftLoop = false;
        public bool DrawRightLoop = false;
        public bool DrawTopLoop = false;
        /// <summary>
        /// True only for ids 7 to 10 and 53 to 56. Every other case leaves it false, either by
        /// assigning false or by not touching it.
        /// </summary>
        public bool DrawSprite = false;
        /// <summary>
        /// The battler given to the four-argument constructor. The three-argument constructor
        /// passes null, so code that reads this field must allow for a flash that has no battler.
        /// </summary>
        public Game_Battler baseViewCharacter = null;
        /// <summary>
        /// Set by every case, ranging from 20 in case 48 up to 255 in case 29. It stays 0 for an id
        /// that matches no case.
        /// </summary>
        public int alpha;
        /// <summary>
        /// DrawShadowout and DrawShadowSpeed go together. Each case that sets DrawShadowout to true
        /// also picks a speed, from 1 in case 29 up to 50 in cases 70 and 71. Cases 38 to 42 set
        /// the flag false and the speed to 0 explicitly. The remaining cases keep the default speed
        /// of 1.
        /// </summary>
        public bool DrawShadowout = false;
        public int DrawShadowSpeed = 1;
        /// <summary>
        /// animation and delay_frame are linked. Every case that sets animation to true also sets
        /// delay_frame to 2, 3 or 4 and then computes LifeLimitCount from it. Cases that are not
        /// animated leave delay_frame at 0.
        /// </summary>
        public bool animation = false;
        public int delay_frame = 0;

        /// <summary>
        /// Four-argument form, which ties the flash to a battler. Both constructors go through
        /// createFlash, so a change to the setup made there reaches both.
        /// </summary>
        public Game_Flash(int flash_number, int x, int y, Game_Battler baseChr)
        {
            createFlash(flash_number, x, y, baseChr);
        }

        /// <summary>
        /// Three-argument form: the same setup, with baseViewCharacter left null.
        /// </summary>
        public Game_Flash(int flash_number, int x, int y)
        {
            createFlash(flash_number, x, y, null);
        }

        /// <summary>
        /// Position and battler are stored first and unconditionally, so they are set even for an
        /// id with no case. The switch never reads them. Each case then overwrites some of the
        /// fields, and any field a case skips keeps its initializer value.
        /// </summary>
        private void createFlash(int flash_number, int x, int y, Game_Battler gb)
        {
            this.draw_x = x;
            this.draw_y = y;
            this.baseViewCharacter = gb;

            // There is no default branch. An id outside 1 to 73, including zero and negative ids,
            // changes nothing further: flash_pictuer_name stays null, LifeLimitCount and alpha
            // stay 0, and every flag stays false.
            switch (flash_number)
            {
                // Cases 1 and 2 differ only in the image file. Both take a 192 by 192 region from
                // the top-left corner and set LifeLimitCount to 1, the smallest limit any case
                // uses.
                case 1:
                    this.flash_pictuer_name = "./dat/flash/cflash1.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (192);
                    this.flash_pictuer_rect.Right = (192);
                    this.LifeLimitCount = 1;
                    this.alpha = 200;
                    this.animation = false;
                    break;
                case 2:
                    this.flash_pictuer_name = "./dat/flash/cflash2.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (192);
                    this.flash_pictuer_rect.Right = (192);
                    this.LifeLimitCount = 1;
                    this.alpha = 200;
                    this.animation = false;
                    break;
                // Same shape as cases 1 and 2, but with a 256 by 256 region and a limit of 5.
                case 3:
                    this.flash_pictuer_name = "./dat/flash/cflash3.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (256);
                    this.LifeLimitCount = 5;
                    this.animation = false;
                    this.alpha = 200;
                    break;
                // First animated case. delay_frame must be assigned before LifeLimitCount because
                // the limit is computed from it: 4 * 2 = 8. If the two lines were swapped, the
                // limit would be computed from the default as 4 * 0 = 0.
                case 4:
                    this.flash_pictuer_name = "./dat/flash/bite_flash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (192);
                    this.flash_pictuer_rect.Right = (192);
                    delay_frame = 2;
                    this.LifeLimitCount = 4 * delay_frame;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                // Identical to case 4 apart from the image path, so it also ends with delay_frame
                // 2 and LifeLimitCount 8.
                case 5:
                    this.flash_pictuer_name = "./dat/flash/balloon_crash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (192);
                    this.flash_pictuer_rect.Right = (192);
                    delay_frame = 2;
                    this.LifeLimitCount = 4 * delay_frame;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                // The region is 64 wide and 128 high (Right 64, Bottom 128). The limit multiplies
                // three factors, 10 * 4 * 2 = 80. LoopFrameValue is raised to 2 here, one of only
                // three cases that do so.
                case 6:
                    this.flash_pictuer_name = "./dat/flash/energyup.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (128);
                    this.flash_pictuer_rect.Right = (64);
                    delay_frame = 2;
                    this.LifeLimitCount = 10 * 4 * (delay_frame);
                    this.LoopFrameValue = 2;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                // Cases 7 and 8 share the image, a 64 by 480 region, a limit of 3 and alpha 240.
                // They differ only in setting DrawLeftLoop versus DrawRightLoop, so a change to
                // one usually needs the same change in the other.
                case 7:
                    this.flash_pictuer_name = "./dat/flash/megaop01.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawSprite = true;
                    this.DrawLeftLoop = true;
                    this.alpha = 240;
                    break;
                case 8:
                    this.flash_pictuer_name = "./dat/flash/megaop01.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawSprite = true;
                    this.DrawRightLoop = true;
                    this.alpha = 240;
                    break;
                // Cases 9 and 10 split one image into two side-by-side strips of the same 480
                // height: case 9 takes Left 32 to Right 64, and case 10 takes Left 0 to Right 32.
                // Neither sets a loop flag, and both load from the special folder rather than the
                // flash folder.
                case 9:
                    this.flash_pictuer_name = "./dat/special/megaop02.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 32;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawSprite = true;
                    this.alpha = 240;
                    break;
                case 10:
                    this.flash_pictuer_name = "./dat/special/megaop02.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (32);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawSprite = true;
                    this.alpha = 240;
                    break;
                // Cases 11 and 12 use separate images of the same width, 270. Case 12 is taller,
                // 484 against 307, and is the only one of the pair to set DrawTopLoop. Cases 65
                // and 66 repeat this pairing with other files.
                case 11:
                    this.flash_pictuer_name = "./dat/special/kazan01.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (307);
                    this.flash_pictuer_rect.Right = (270);
                    this.LifeLimitCount = 5;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 200;
                    break;
                case 12:
                    this.flash_pictuer_name = "./dat/special/kazan02.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (484);
                    this.flash_pictuer_rect.Right = (270);
                    this.LifeLimitCount = 5;
                    this.DrawTopLoop = true;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 200;
                    break;
                // Animated with delay_frame 4, and the limit adds one on top: 4 * 4 + 1 = 17.
                // Cases 16 and 17 do the same, whereas case 14 below uses 4 * 4 = 16 with no extra
                // one.
                case 13:
                    this.flash_pictuer_name = "./dat/flash/darkness.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (192);
                    this.flash_pictuer_rect.Right = (192);
                    delay_frame = 4;
                    this.LifeLimitCount = 4 * delay_frame + 1;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                // The region is 128 wide and 64 high. Its limit of 16 is paired with
                // LoopFrameValue 2.
                case 14:
                    this.flash_pictuer_name = "./dat/flash/conf.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (64);
                    this.flash_pictuer_rect.Right = (128);
                    delay_frame = 4;
                    this.LifeLimitCount = 4 * delay_frame;
                    this.LoopFrameValue = 2;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                // Not animated, but it fades through DrawShadowout at speed 16 over a limit of 10.
                // Only cases 70 and 71 use a higher speed. Alpha starts at 160, lower than most
                // cases.
                case 15:
                    this.flash_pictuer_name = "./dat/flash/recovery.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (128);
                    this.flash_pictuer_rect.Right = (192);
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 16;
                    this.LifeLimitCount = 10;
                    this.animation = false;
                    this.alpha = 160;
                    break;
                // Same timing as case 13, delay_frame 4 giving a limit of 17, on a 192 by 192
                // region.
                case 16:
                    this.flash_pictuer_name = "./dat/flash/explosion.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (192);
                    this.flash_pictuer_rect.Right = (192);
                    delay_frame = 4;
                    this.LifeLimitCount = 4 * delay_frame + 1;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                // Same timing as cases 13 and 16 (limit 17), on a smaller 128 by 128 region.
                case 17:
                    this.flash_pictuer_name = "./dat/flash/thunder.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (128);
                    this.flash_pictuer_rect.Right = (128);
                    delay_frame = 4;
                    this.LifeLimitCount = 4 * delay_frame + 1;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                // Cases 18 to 21 cut one 64 by 64 image into pieces. Cases 18 and 19 both take the
                // lower half, rows 32 to 64 at full width, and differ only in loop direction. Case
                // 20 takes the upper-right 32 by 32 square and case 21 the upper-left. Cases 31 to
                // 34 repeat this layout exactly on another image.
                case 18:
                    this.flash_pictuer_name = "./dat/flash/megaop03.png";
                    this.flash_pictuer_rect.Top = 32;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (64);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawLeftLoop = true;
                    this.alpha = 240;
                    break;
                case 19:
                    this.flash_pictuer_name = "./dat/flash/megaop03.png";
                    this.flash_pictuer_rect.Top = 32;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (64);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawRightLoop = true;
                    this.alpha = 240;
                    break;
                // Left 32 to Right 64 and Top 0 to Bottom 32 make a 32 by 32 square. No loop flag
                // is set, unlike cases 18 and 19, which read the same image.
                case 20:
                    this.flash_pictuer_name = "./dat/flash/megaop03.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 32;
                    this.flash_pictuer_rect.Bottom = (32);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 240;
                    break;
                case 21:
                    this.flash_pictuer_name = "./dat/flash/megaop03.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (32);
                    this.flash_pictuer_rect.Right = (32);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 240;
                    break;
                // A full 640 by 480 region held for a limit of 40, with no fade. Case 24 uses the
                // same size, limit and alpha but fades at speed 4.
                case 22:
                    this.flash_pictuer_name = "./dat/flash/ten.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (640);
                    this.LifeLimitCount = 40;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 180;
                    break;
                // An odd-sized region, 184 wide by 179 high, with a limit of 5 and alpha 160.
                case 23:
                    this.flash_pictuer_name = "./dat/flash/cflash4.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (179);
                    this.flash_pictuer_rect.Right = (184);
                    this.LifeLimitCount = 5;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 160;
                    break;
                case 24:
                    this.flash_pictuer_name = "./dat/flash/abesin.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (640);
                    this.LifeLimitCount = 40;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 4;
                    this.alpha = 180;
                    break;
                // Cases 25 and 27 read the two halves of one 480-wide image: Left 0 to 240 here
                // and Left 240 to 480 in case 27, both 240 high with a limit of 1. Case 26,
                // between them, uses a different file and is animated.
                case 25:
                    this.flash_pictuer_name = "./dat/special/eroquestA.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (240);
                    this.flash_pictuer_rect.Right = (240);
                    this.LifeLimitCount = 1;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 180;
                    break;
                // Animated with a short limit, 2 * 2 = 4, and LoopFrameValue 2. The region is 480
                // square.
                case 26:
                    this.flash_pictuer_name = "./dat/special/eroquestB.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (480);
                    delay_frame = 2;
                    this.LifeLimitCount = 2 * delay_frame;
                    this.animation = true;
                    this.LoopFrameValue = 2;
                    this.alpha = 200;
                    break;
                case 27:
                    this.flash_pictuer_name = "./dat/special/eroquestA.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 240;
                    this.flash_pictuer_rect.Bottom = (240);
                    this.flash_pictuer_rect.Right = (480);
                    this.LifeLimitCount = 1;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 180;
                    break;
                // The limit is written as a product, 4 * 20 = 80, the same value cases 45 and 67
                // use. All three also fade at speed 3.
                case 28:
                    this.flash_pictuer_name = "./dat/flash/dokuro.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (384);
                    this.flash_pictuer_rect.Right = (512);
                    this.LifeLimitCount = 4 * 20;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 3;
                    this.alpha = 220;
                    break;
                // Uses the highest value in the table for both LifeLimitCount and alpha, 255 each,
                // with the slowest fade speed of 1. The speed is set explicitly even though 1 is
                // already the default.
                case 29:
                    this.flash_pictuer_name = "./dat/flash/brown_bomb.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (64);
                    this.flash_pictuer_rect.Right = (64);
                    this.DrawShadowout = true;
                    this.LifeLimitCount = 255;
                    this.DrawShadowSpeed = 1;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 255;
                    break;
                // Takes a strip from an image in the chr folder: rows 384 to 416, so only 32 high,
                // across a width of 512. It fades at speed 15 over a limit of 10.
                case 30:
                    this.flash_pictuer_name = "./dat/chr/sky.png";
                    this.flash_pictuer_rect.Top = 384;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (416);
                    this.flash_pictuer_rect.Right = (512);
                    this.LifeLimitCount = 10;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 15;
                    this.alpha = 200;
                    break;
                case 31:
                    this.flash_pictuer_name = "./dat/flash/purazuma.png";
                    this.flash_pictuer_rect.Top = 32;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (64);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawLeftLoop = true;
                    this.alpha = 240;
                    break;
                case 32:
                    this.flash_pictuer_name = "./dat/flash/purazuma.png";
                    this.flash_pictuer_rect.Top = 32;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (64);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawRightLoop = true;
                    this.alpha = 240;
                    break;
                // The upper-right 32 by 32 square, laid out exactly like case 20 on a different
                // image.
                case 33:
                    this.flash_pictuer_name = "./dat/flash/purazuma.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 32;
                    this.flash_pictuer_rect.Bottom = (32);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 240;
                    break;
                case 34:
                    this.flash_pictuer_name = "./dat/flash/purazuma.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (32);
                    this.flash_pictuer_rect.Right = (32);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 240;
                    break;
                // Cases 35, 36 and 37 share their timing and fade: a limit of 20, DrawShadowout at
                // speed 7 and alpha 200. They differ only in image and region size.
                case 35:
                    this.flash_pictuer_name = "./dat/flash/abesi.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (67);
                    this.flash_pictuer_rect.Right = (256);
                    this.LifeLimitCount = 20;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 7;
                    this.alpha = 200;
                    break;
                case 36:
                    this.flash_pictuer_name = "./dat/flash/hidebu.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (227);
                    this.flash_pictuer_rect.Right = (74);
                    this.LifeLimitCount = 20;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 7;
                    this.alpha = 200;
                    break;
                case 37:
                    this.flash_pictuer_name = "./dat/flash/howatta.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (222);
                    this.flash_pictuer_rect.Right = (374);
                    this.LifeLimitCount = 20;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 7;
                    this.alpha = 200;
                    break;
                // Cases 38 to 41 set LifeLimitCount as 4 * 1 = 4 and turn the fade off explicitly,
                // writing DrawShadowSpeed 0 rather than keeping the default of 1.
                case 38:
                    this.flash_pictuer_name = "./dat/flash/gogogogo.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (312);
                    this.flash_pictuer_rect.Right = (72);
                    this.LifeLimitCount = 4 * 1;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.DrawShadowSpeed = 0;
                    this.alpha = 200;
                    break;
                case 39:
                    this.flash_pictuer_name = "./dat/flash/bossFlash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (450);
                    this.flash_pictuer_rect.Right = (450);
                    this.LifeLimitCount = 4 * 1;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.DrawShadowSpeed = 0;
                    this.alpha = 200;
                    break;
                // Cases 39, 40 and 41 all take a 450 square region. Cases 40 and 41 differ only in
                // file and in alpha, 160 against 230.
                case 40:
                    this.flash_pictuer_name = "./dat/flash/f_sfinger.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (450);
                    this.flash_pictuer_rect.Right = (450);
                    this.LifeLimitCount = 4 * 1;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.DrawShadowSpeed = 0;
                    this.alpha = 160;
                    break;
                case 41:
                    this.flash_pictuer_name = "./dat/flash/f_sfinger2.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (450);
                    this.flash_pictuer_rect.Right = (450);
                    this.LifeLimitCount = 4 * 1;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.DrawShadowSpeed = 0;
                    this.alpha = 230;
                    break;
                // Writes Right before Bottom, unlike most cases. The order has no effect because
                // each write is to an independent field. The region is 107 wide and 166 high.
                case 42:
                    this.flash_pictuer_name = "./dat/flash/iceflash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Right = (107);
                    this.flash_pictuer_rect.Bottom = (166);
                    this.LifeLimitCount = 10;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.DrawShadowSpeed = 0;
                    this.alpha = 160;
                    break;
                case 43:
                    this.flash_pictuer_name = "./dat/special/extream.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (256);
                    this.LifeLimitCount = 5;
                    this.DrawTopLoop = true;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 200;
                    break;
                // Cases 44 and 45 take stacked bands of one 640-wide image: rows 0 to 96 here and
                // rows 96 to 192 in case 45. The second band lasts much longer, 80 against 5, and
                // fades at speed 3.
                case 44:
                    this.flash_pictuer_name = "./dat/system/doukioti.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (96);
                    this.flash_pictuer_rect.Right = (640);
                    this.LifeLimitCount = 5;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 200;
                    break;
                case 45:
                    this.flash_pictuer_name = "./dat/system/doukioti.png";
                    this.flash_pictuer_rect.Top = 96;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (192);
                    this.flash_pictuer_rect.Right = (640);
                    this.LifeLimitCount = 4 * 20;
                    this.animation = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 3;
                    this.alpha = 240;
                    break;
                // Cases 46 and 47 split one image into upper and lower bands, each 128 high and
                // 512 wide. Both have a limit of 3 and fade at speed 3.
                case 46:
                    this.flash_pictuer_name = "./dat/flash/side_slash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (128);
                    this.flash_pictuer_rect.Right = (512);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 3;
                    this.alpha = 200;
                    break;
                case 47:
                    this.flash_pictuer_name = "./dat/flash/side_slash.png";
                    this.flash_pictuer_rect.Top = 128;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (512);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 3;
                    this.alpha = 200;
                    break;
                // Alpha 20 is the lowest in the table. It is combined with a fade at speed 3 over
                // a limit of 3.
                case 48:
                    this.flash_pictuer_name = "./dat/flash/circle_flash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (384);
                    this.flash_pictuer_rect.Right = (384);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 3;
                    this.alpha = 20;
                    break;
                // Animated with delay_frame 3, giving a limit of 3 * 3 + 1 = 10. Cases 50, 51 and
                // 52 then take three adjacent 256-wide squares of the same image, at Left 0, 256
                // and 512, each as a still frame with a limit of 2. Case 49 uses the same first
                // square as case 50.
                case 49:
                    this.flash_pictuer_name = "./dat/flash/special_flash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (256);
                    delay_frame = 3;
                    this.LifeLimitCount = 3 * delay_frame + 1;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                case 50:
                    this.flash_pictuer_name = "./dat/flash/special_flash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (256);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.alpha = 200;
                    break;
                case 51:
                    this.flash_pictuer_name = "./dat/flash/special_flash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 256;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (512);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.alpha = 200;
                    break;
                // Right 768 makes this the third 256-wide square: 768 - 512 = 256.
                case 52:
                    this.flash_pictuer_name = "./dat/flash/special_flash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 512;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (768);
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.alpha = 200;
                    break;
                // Cases 53 and 54 follow the pattern of cases 7 and 8 on another image. They have
                // an identical 64 by 256 region, a limit of 3 and alpha 240, and differ only in
                // DrawLeftLoop versus DrawRightLoop.
                case 53:
                    this.flash_pictuer_name = "./dat/special/impulse_02.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawSprite = true;
                    this.DrawLeftLoop = true;
                    this.alpha = 240;
                    break;
                case 54:
                    this.flash_pictuer_name = "./dat/special/impulse_02.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (64);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawSprite = true;
                    this.DrawRightLoop = true;
                    this.alpha = 240;
                    break;
                // Cases 55 and 56 take the right and left 128-wide halves of a 256-wide image,
                // with DrawSprite true and no loop flag.
                case 55:
                    this.flash_pictuer_name = "./dat/special/impulse_01.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 128;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (256);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawSprite = true;
                    this.alpha = 240;
                    break;
                case 56:
                    this.flash_pictuer_name = "./dat/special/impulse_01.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (256);
                    this.flash_pictuer_rect.Right = (128);
                    this.LifeLimitCount = 3;
                    this.animation = false;
                    this.DrawSprite = true;
                    this.alpha = 240;
                    break;
                // Cases 57 and 58 are 640 by 128 regions that fade. Case 58 has the longest limit
                // after case 29, 100, and fades at speed 2. Case 57 uses a limit of 50 at speed 3.
                case 57:
                    this.flash_pictuer_name = "./dat/flash/great.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Right = 640;
                    this.flash_pictuer_rect.Bottom = 128;
                    this.LifeLimitCount = 50;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 3;
                    this.alpha = 200;
                    break;
                case 58:
                    this.flash_pictuer_name = "./dat/flash/great2.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Right = 640;
                    this.flash_pictuer_rect.Bottom = 128;
                    this.LifeLimitCount = 100;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 2;
                    this.alpha = 200;
                    break;
                // Cases 59 and 60 take the upper and lower 128-high bands of a 256-wide image.
                // Each has a limit of 2, with the fade off.
                case 59:
                    this.flash_pictuer_name = "./dat/flash/lightS1.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = 128;
                    this.flash_pictuer_rect.Right = 256;
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.alpha = 200;
                    break;
                case 60:
                    this.flash_pictuer_name = "./dat/flash/lightS1.png";
                    this.flash_pictuer_rect.Top = 128;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = 256;
                    this.flash_pictuer_rect.Right = 256;
                    this.LifeLimitCount = 2;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.alpha = 200;
                    break;
                // A 128 square region held for a limit of 1, with no fade and no loop flag.
                case 61:
                    this.flash_pictuer_name = "./dat/flash/lightS2.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = 128;
                    this.flash_pictuer_rect.Right = 128;
                    this.LifeLimitCount = 1;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.alpha = 200;
                    break;
                // Cases 62 and 63 split one image into two 80-high bands, rows 0 to 80 and 80 to
                // 160, each 128 wide, with a limit of 10. Case 64 uses a separate 640-wide image
                // of the same 80 height, which fades at speed 15 over a limit of 20.
                case 62:
                    this.flash_pictuer_name = "./dat/flash/rakeruta_slash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = 80;
                    this.flash_pictuer_rect.Right = 128;
                    this.LifeLimitCount = 10;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.alpha = 200;
                    break;
                case 63:
                    this.flash_pictuer_name = "./dat/flash/rakeruta_slash.png";
                    this.flash_pictuer_rect.Top = 80;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = 160;
                    this.flash_pictuer_rect.Right = 128;
                    this.LifeLimitCount = 10;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = false;
                    this.alpha = 200;
                    break;
                case 64:
                    this.flash_pictuer_name = "./dat/flash/rakeruta_splash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = 80;
                    this.flash_pictuer_rect.Right = 640;
                    this.LifeLimitCount = 20;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 15;
                    this.alpha = 200;
                    break;
                case 65:
                    this.flash_pictuer_name = "./dat/special/kazan03.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (307);
                    this.flash_pictuer_rect.Right = (270);
                    this.LifeLimitCount = 5;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 200;
                    break;
                case 66:
                    this.flash_pictuer_name = "./dat/special/kazan04.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (484);
                    this.flash_pictuer_rect.Right = (270);
                    this.LifeLimitCount = 5;
                    this.DrawTopLoop = true;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.alpha = 200;
                    break;
                // The region is 268 wide and 251 high. It has the same 80 limit and speed-3 fade
                // as cases 28 and 45.
                case 67:
                    this.flash_pictuer_name = "./dat/flash/atomic_flash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (251);
                    this.flash_pictuer_rect.Right = (268);
                    this.LifeLimitCount = 4 * 20;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 3;
                    this.alpha = 220;
                    break;
                // Assigns Left before Top, the reverse of most cases; the result is the same full
                // 640 by 480 region. The limit of 4 * 10 = 40, fade speed 4 and alpha 180 match
                // case 24's values.
                case 68:
                    this.flash_pictuer_name = "./dat/flash/abesinfinal.png";
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Right = 640;
                    this.flash_pictuer_rect.Bottom = 480;
                    this.LifeLimitCount = 4 * 10;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 4;
                    this.alpha = 180;
                    break;
                // A region 512 high and 256 wide, with DrawTopLoop and a fade at speed 10. The
                // speed is written before the flag, which makes no difference since both are plain
                // field writes.
                case 69:
                    this.flash_pictuer_name = "./dat/special/eroquestC.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (512);
                    this.flash_pictuer_rect.Right = (256);
                    this.LifeLimitCount = 5;
                    this.DrawTopLoop = true;
                    this.animation = false;
                    this.DrawSprite = false;
                    this.DrawShadowSpeed = 10;
                    this.DrawShadowout = true;
                    this.alpha = 200;
                    break;
                // Cases 70 and 71 are the only ones that set neither animation nor DrawSprite,
                // leaving both at their false defaults. They take the left and right 480-wide
                // halves of one 960-wide image and fade at speed 50, the highest in the table,
                // over a limit of 4.
                case 70:
                    this.flash_pictuer_name = "./dat/special/maidhealing.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (480);
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 50;
                    this.LifeLimitCount = 4;
                    this.alpha = 200;
                    break;
                case 71:
                    this.flash_pictuer_name = "./dat/special/maidhealing.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 480;
                    this.flash_pictuer_rect.Bottom = (480);
                    this.flash_pictuer_rect.Right = (960);
                    this.DrawShadowout = true;
                    this.DrawShadowSpeed = 50;
                    this.LifeLimitCount = 4;
                    this.alpha = 200;
                    break;
                // Animated with delay_frame 2, giving a limit of 3 * 2 = 6.
                case 72:
                    this.flash_pictuer_name = "./dat/flash/variable_flash.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (192);
                    this.flash_pictuer_rect.Right = (192);
                    delay_frame = 2;
                    this.LifeLimitCount = 3 * delay_frame;
                    this.animation = true;
                    this.alpha = 200;
                    break;
                // The last case: animated with delay_frame 4, giving a limit of 4 * 4 = 16, on a
                // 256 by 128 region. A new animated id added after it needs delay_frame assigned
                // before LifeLimitCount, for the reason given at case 4.
                case 73:
                    this.flash_pictuer_name = "./dat/flash/variable_ex.png";
                    this.flash_pictuer_rect.Top = 0;
                    this.flash_pictuer_rect.Left = 0;
                    this.flash_pictuer_rect.Bottom = (128);
                    this.flash_pictuer_rect.Right = (256);
                    delay_frame = 4;
                    this.LifeLimitCount = 4 * delay_frame;
                    this.animation = true;
                    this.alpha = 200;
                    break;
            }
        }
    }
}
