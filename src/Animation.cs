/*
 * Plays a sprite-sheet animation by stepping through a horizontal strip of equal-width frames as
 * milliseconds pass, and draws the current frame at a scaled size. Each Initialize overload sets
 * timing, size, color and flags and fills some of the named texture slots. spriteStrip is the only
 * texture Update and Draw read, and it starts as the first texture given. Callers change what is
 * shown by copying another slot into spriteStrip, as Worker does when it turns. Update must run
 * before Draw each frame, because it builds the source and destination rectangles that Draw uses.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace ZenneNo
{
    class Animation
    {
        /// <summary>
        /// The strip that Draw renders; the other texture fields are read only by callers, who copy
        /// one of them into this field.
        /// </summary>
        public Texture2D spriteStrip;
        public Texture2D spriteStripUp;
        public Texture2D spriteStripLeft;
        public Texture2D spriteStripRight;
        public Texture2D spriteStripStill;
        public Texture2D spriteStripAttack;
        public Texture2D spriteStripBottom;
        public Texture2D spriteStripPumping;

        public Texture2D spriteStripUpRight;
        public Texture2D spriteStripUpLeft;
        public Texture2D spriteStripBottomRight;
        public Texture2D spriteStripBottomLeft;

        public Texture2D spriteStripTractorUp;
        public Texture2D spriteStripTractorRight;
        public Texture2D spriteStripTractorBottom;
        public Texture2D spriteStripTractorLeft;

        private float scale;
        /// <summary>
        /// Milliseconds gathered since the last frame change. It is reset to zero, not reduced by
        /// frameTime, when a frame advances, so leftover time is dropped.
        /// </summary>
        public int elapsedTime;
        public int frameTime;
        /// <summary>
        /// Update can overwrite this with 1 when enableAnimStop is set.
        /// </summary>
        public int frameCount;
        public int currentFrame;
        public bool inverted = false;
        private Color color;
        private Rectangle sourceRect = new Rectangle();
        public Rectangle destinationRect = new Rectangle();
        public int FrameWidth;
        public int FrameHeight;
        /// <summary>
        /// When set, the first full pass through the strip shrinks frameCount to 1, which leaves
        /// the animation on frame 0 from then on.
        /// </summary>
        public bool enableAnimStop = false;
        public bool Active;
        /// <summary>
        /// When false, Update clears Active at the end of the first pass, which stops both updating
        /// and drawing.
        /// </summary>
        public bool Looping;
        public Vector2 Position;
        public int actionState = 0;

        /// <summary>
        /// Sets inverted and uses one texture as both spriteStrip and spriteStripStill. Every
        /// overload restarts playback at frame 0 with Active set.
        /// </summary>
        public void Initialize(Texture2D texture, Vector2 position, int frameWidth, int frameHeight, int frameCount, int frametime,Color color, bool enableAnimStop1, float scale, bool looping, bool inverted1)
        {
            this.color = color;
            this.FrameWidth = frameWidth;
            this.FrameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frametime;
            this.scale = scale;
            this.inverted = inverted1;

            enableAnimStop = enableAnimStop1;

            Looping = looping;
            Position = position;
            spriteStrip = spriteStripStill = texture;
            elapsedTime = 0;
            currentFrame = 0;
            Active = true;
        }

        /// <summary>
        /// Adds an attack strip. This overload leaves inverted at its current value.
        /// </summary>
        public void Initialize(Texture2D texture,Texture2D texture2, Vector2 position, int frameWidth, int frameHeight, int frameCount, int frametime, Color color, bool enableAnimStop1, float scale, bool looping)
        {
            this.color = color;
            this.FrameWidth = frameWidth;
            this.FrameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frametime;
            this.scale = scale;

            enableAnimStop = enableAnimStop1;

            Looping = looping;
            Position = position;
            spriteStrip = spriteStripStill = texture;
            spriteStripAttack = texture2;
            elapsedTime = 0;
            currentFrame = 0;
            Active = true;
        }

        /// <summary>
        /// Starts on the up strip instead of a still one and fills the right, left and attack
        /// slots; spriteStripStill is not assigned here.
        /// </summary>
        public void Initialize(Texture2D texture, Texture2D texture2, Texture2D texture3, Texture2D texture4, Vector2 position, int frameWidth, int frameHeight, int frameCount, int frametime, Color color, bool enableAnimStop1, float scale, bool looping)
        {
            this.color = color;
            this.FrameWidth = frameWidth;
            this.FrameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frametime;
            this.scale = scale;

            enableAnimStop = enableAnimStop1;

            Looping = looping;
            Position = position;
            spriteStrip = spriteStripUp = texture;
            spriteStripRight = texture2;
            spriteStripLeft = texture3;
            spriteStripAttack = texture4;
            elapsedTime = 0;
            currentFrame = 0;
            Active = true;
        }

        /// <summary>
        /// Fills the four diagonal slots besides the still strip, and leaves inverted unchanged.
        /// </summary>
        public void Initialize(Texture2D texture, Texture2D texture2, Texture2D texture3, Texture2D texture4, Texture2D texture5, Vector2 position, int frameWidth, int frameHeight, int frameCount, int frametime, Color color, bool enableAnimStop1, float scale, bool looping)
        {
            this.color = color;
            this.FrameWidth = frameWidth;
            this.FrameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frametime;
            this.scale = scale;

            enableAnimStop = enableAnimStop1;

            Looping = looping;
            Position = position;
            spriteStrip = spriteStripStill = texture;
            spriteStripUpLeft = texture2;
            spriteStripUpRight = texture3;
            spriteStripBottomRight = texture4;
            spriteStripBottomLeft = texture5;
            elapsedTime = 0;
            currentFrame = 0;
            Active = true;
        }

        /// <summary>
        /// Fills the still, four direction, tractor and pumping slots and sets inverted.
        /// spriteStrip starts as the still strip.
        /// </summary>
        public void Initialize(Texture2D texture1, Texture2D texture2, Texture2D texture3, Texture2D texture4, Texture2D texture5, Texture2D texture6, Texture2D texture7, Texture2D spriteStripPumping1, Texture2D spriteStripTractorLeft1, Texture2D spriteStripTractorRight1, Vector2 position, int frameWidth, int frameHeight, int frameCount, int frametime, Color color, bool enableAnimStop1, float scale, bool looping,bool inverted1)
        {
            this.color = color;
            this.FrameWidth = frameWidth;
            this.FrameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frametime;
            this.scale = scale;
            this.inverted = inverted1;

            enableAnimStop = enableAnimStop1;

            Looping = looping;
            Position = position;
            spriteStrip = spriteStripStill = texture1;
            spriteStripUp = texture2;
            spriteStripRight = texture3;
            spriteStripBottom = texture4;
            spriteStripLeft = texture5;
            spriteStripTractorUp = texture6;
            spriteStripTractorBottom = texture7;
            spriteStripPumping = spriteStripPumping1;
            spriteStripTractorLeft = spriteStripTractorLeft1;
            spriteStripTractorRight = spriteStripTractorRight1;
            elapsedTime = 0;
            currentFrame = 0;
            Active = true;
        }

        /// <summary>
        /// Advances the frame counter from elapsed time and then rebuilds both rectangles from the
        /// current frame and Position.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (!Active) return;

            // Time is cut to whole milliseconds on each call, so a 16.67 ms step adds 16.
            elapsedTime += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

            // The comparison is strict. With frameTime 100 and 16 ms steps, the frame advances on
            // the seventh call, when elapsedTime reaches 112.
            if (elapsedTime > frameTime)
            {
                currentFrame++;

                // After the last frame it wraps to 0. With enableAnimStop, frameCount becomes 1,
                // so each later advance goes from 0 to 1, equals frameCount and wraps back, which
                // holds frame 0.
                if (currentFrame == frameCount)
                {
                    currentFrame = 0;
                    if (enableAnimStop)
                    {
                        frameCount = 1;
                    }
                    if (!Looping)
                        Active = false;
                }
                elapsedTime = 0;
            }

            // Frames sit side by side in a single row: with FrameWidth 32, frame 3 is read from x
            // = 96.
            sourceRect = new Rectangle(currentFrame * FrameWidth, 0, FrameWidth, FrameHeight);
            // Both rectangles are only set here, so they stay empty until the first Update. The
            // frame is drawn at its size times the scale.
            destinationRect = new Rectangle((int)Position.X, (int)Position.Y, (int)(FrameWidth * scale), (int)(FrameHeight * scale));
        }

        /// <summary>
        /// Draws nothing once Active is false. The source frame is stretched to fill
        /// destinationRect. inverted mirrors the frame left to right within that same rectangle and
        /// does not move it.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (Active)
            {
                if (inverted == false)
                {
                    spriteBatch.Draw(spriteStrip, destinationRect, sourceRect, color);
                }
                else
                {
                    spriteBatch.Draw(spriteStrip, destinationRect, sourceRect, color, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0);
                }
            }
        }
    }
}
