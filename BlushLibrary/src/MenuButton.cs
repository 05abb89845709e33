/*
 * Declares an internal MenuButton class that holds only an empty constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BlushLibrary;

namespace BlushLibrary
{
    class MenuButton
    {
        public MenuButton()
        {
        }
    }
}
