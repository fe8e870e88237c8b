/*
 * Keeps keyboard and gamepad snapshots for four player slots over two frames and turns them into
 * edge-triggered menu and pause actions. Update must run once per frame before any query, because
 * each query compares the current arrays with the last-frame arrays. Every action method funnels
 * into IsNewPress, which either tests one given slot or scans all slots in order and reports the
 * slot that fired.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace ZenneNo
{
    /// <summary>
    /// The keyboard and gamepad states of four players, this frame's and last frame's, and the
    /// menu actions read from them. A null player index reads every player.
    /// </summary>
    class InputState
    {
        public const int MaxInputs = 4;

        /// <summary>
        /// All five arrays are indexed by the PlayerIndex value cast to int, so valid slots run
        /// from 0 to 3.
        /// </summary>
        public readonly KeyboardState[] CurrentKeyboardStates = new KeyboardState[MaxInputs];
        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];
        public readonly KeyboardState[] LastKeyboardStates = new KeyboardState[MaxInputs];
        public readonly GamePadState[] LastGamePadStates = new GamePadState[MaxInputs];
        /// <summary>
        /// Set to true on the first frame a pad in that slot reports connected, and never cleared
        /// in this class. It tells an unplugged pad apart from one that was never there.
        /// </summary>
        public readonly bool[] GamePadWasConnected = new bool[MaxInputs];

        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                // Current moves to last before the new read. In the other order, last would equal
                // current and no press would ever look new.
                LastKeyboardStates[i] = CurrentKeyboardStates[i];
                LastGamePadStates[i] = CurrentGamePadStates[i];

                // Every slot gets the same keyboard snapshot. With no controlling player, a key
                // press is therefore credited to slot One, the first slot scanned.
                CurrentKeyboardStates[i] = Keyboard.GetState();
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);

                if (CurrentGamePadStates[i].IsConnected)
                    GamePadWasConnected[i] = true;
            }
        }

        /// <summary>
        /// A key that is down now and was up last frame; playerIndex tells who pressed it.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewPress(i => CurrentKeyboardStates[i].IsKeyDown(key) && LastKeyboardStates[i].IsKeyUp(key), controllingPlayer, out playerIndex);
        }

        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewPress(i => CurrentGamePadStates[i].IsButtonDown(button) && LastGamePadStates[i].IsButtonUp(button), controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// With a controlling player, only that slot is tested, and playerIndex is that player even
        /// when the result is false. Otherwise slots are tried from One upward and the first hit
        /// wins. With no hit, playerIndex falls back to One.
        /// </summary>
        bool IsNewPress(Func<int, bool> isNewPress, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;
                return isNewPress((int)playerIndex);
            }
            for (playerIndex = PlayerIndex.One; (int)playerIndex < MaxInputs; playerIndex++)
            {
                if (isNewPress((int)playerIndex))
                    return true;
            }
            playerIndex = PlayerIndex.One;
            return false;
        }

        public bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // The || chain stops at the first true test, so playerIndex names the slot of that
            // input. On false, it holds whatever the last test wrote.
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        public bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        public bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            // Needed only to fill the out parameter. The slot is not passed back to the caller.
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }

        public bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }

        /// <summary>
        /// A new press of Escape, or of Back or Start on a pad.
        /// </summary>
        public bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }
    }
}
