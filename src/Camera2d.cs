/*
 * Tracks a 2D camera position inside a rectangular area and turns it into a translation matrix for
 * drawing. The position and the area size are static, so every instance shares them, and each call
 * to the full constructor resets the position to the origin. The four step methods move the
 * position by cameraSpeed only when the whole step keeps the screen-sized view inside the area.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ZenneNo
{
    public class Camera2d
    {
        public float _zoom;
        public Matrix _transform;
        public static Vector2 _pos;
        public float _rotation;

        // a rectangular area of game.
        public static int cameraWidth;
        public static int cameraHeight;
        public  int screenWidth;
        public  int screenHeight;
        public int cameraSpeed;

        public Camera2d()
        {
           
        }
        public Camera2d(int cameraWidth1, int cameraHeight1, int cameraSpeed1, int screenWidth1, int screenHeight1)
        {
            _zoom = 1.0f;
            _rotation = 0.0f;
            _pos = new Vector2(0, 0);
            cameraWidth = cameraWidth1;
            cameraHeight = cameraHeight1;
            cameraSpeed = cameraSpeed1;
            screenWidth = screenWidth1;
            screenHeight = screenHeight1;
        }

        public float Zoom
        {
            get { return _zoom; }
            // Values below 0.1 are raised to 0.1, so the zoom never reaches zero or goes negative.
            set { _zoom = value; if (_zoom < 0.1f) _zoom = 0.1f; }
        }

        public float Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }

        public void Move(Vector2 amount)
        {
            _pos += amount;
        }
        public Vector2 Pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        public void increaseX()
        {
            // A step that would push the view's right edge past the area is skipped whole, not
            // shortened: with screenWidth 1280, cameraWidth 2560 and speed 10, X moves from 1270
            // to 1280 and then stays there.
            if (_pos.X + screenWidth + cameraSpeed <= cameraWidth)
            {
                _pos.X += cameraSpeed;
                
            }
        }

        public void decreaseX()
        {
            if (_pos.X - cameraSpeed >= 0)
            {
                _pos.X -= cameraSpeed;
             
            }
        }

        public void increaseY()
        {
            if (_pos.Y + screenHeight + cameraSpeed <= cameraHeight)
            {
                _pos.Y += cameraSpeed;
           
            }
        }

        public void decreaseY()
        {
            if (_pos.Y - cameraSpeed >= 0)
            {
                _pos.Y -= cameraSpeed;
            
            }
        }

        public Matrix get_transformation(GraphicsDevice graphicsDevice) 
        {
            // Only the position goes into the matrix: a camera at (100, 50) puts that world point
            // at the screen's top-left corner.
            _transform = Matrix.CreateTranslation(-_pos.X, -_pos.Y, 0.0f);
            return _transform;
        }

    }
}
