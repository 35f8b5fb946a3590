/*
 * Declares one method through which an implementer receives a help map identifier.
 */
using System;

namespace GUILib
{

    public interface ICanDisplayHelp
    {
        void SetHelpMapID(String mapID);
    }
}
