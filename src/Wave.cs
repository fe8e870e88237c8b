/*
 * Holds one wave's makeup: four integer counts, set together by the four-argument constructor or
 * left at zero by the empty one, plus an order list that starts empty and an orderCounter that
 * starts at 0. Initialize, Update and Draw have empty bodies, so calling them changes nothing.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Collections.Generic;
#endregion

namespace ZenneNo
{


    class Wave
    {
        public int workers = 0;
        public int hammersmiths = 0;
        public int sdux4s = 0;
        public int dogroids = 0;
        public List<int> order = new List<int>();
        public int orderCounter = 0;

 public Wave()
        {
            
        }


 /// <summary>
 /// Copies the arguments into the counts in parameter order; order and orderCounter keep their
 /// initial empty list and zero.
 /// </summary>
 public Wave(int workers1 , int hammersmiths1 , int sdux4s1 , int dogroids1 )
        {
            workers = workers1;
            hammersmiths = hammersmiths1 ;
            sdux4s = sdux4s1;
            dogroids = dogroids1 ;
        }

        public void Initialize()
        {
        
        }

        public void Update(GameTime gameTime, TimeSpan currentTotalGameTime1)
        {
          
        }


        public void Draw(SpriteBatch spriteBatch)
        {
            
        }
    }
}
