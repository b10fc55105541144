/*
 * Declares an empty class with no state beyond a parameterless constructor.
 */
using System.IO.Ports;

namespace ConfiguradorRP
{
    class MdMarcacao
    {
        public MdMarcacao()
        {
        }
    }
}
