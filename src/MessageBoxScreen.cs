using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ZenneNo
{
    /// <summary>
    /// A box with a message over the screens beneath. Menu select accepts it and raises Accepted;
    /// menu cancel closes it with nothing raised.
    /// </summary>
    class MessageBoxScreen : GameScreen
    {
        string message;
        Texture2D gradientTexture;

        public event EventHandler<PlayerIndexEventArgs> Accepted;

        public MessageBoxScreen(string message)
        {
            this.message = message;
        }

        /// <summary>
        /// The game preloads the gradient into its own ContentManager, which hands back that copy.
        /// </summary>
        public override void LoadContent()
        {
            gradientTexture = ScreenManager.Game.Content.Load<Texture2D>("gradient");
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                ExitScreen();
            }
        }

        /// <summary>
        /// The message is centred on the viewport, on the gradient stretched 32 px past the text
        /// at the sides and 16 px above and below.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (new Vector2(viewport.Width, viewport.Height) - textSize) / 2;
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - 32, (int)textPosition.Y - 16,
                                                          (int)textSize.X + 64, (int)textSize.Y + 32);

            spriteBatch.Begin();
            spriteBatch.Draw(gradientTexture, backgroundRectangle, Color.White);
            spriteBatch.DrawString(font, message, textPosition, Color.White);
            spriteBatch.End();
        }
    }
}
