/*
 * Exposes a COM object that accepts Dial and Drop requests, casts each call-data argument to
 * IDatevCtiData and passes it to DatevController's static handlers.
 */
using Datev.Cti.Buddylib;
using System.Runtime.InteropServices;

namespace DatevConnector.IDatev
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("DatevConnector.GUI.BuddyAdapter")]
    [Guid("D8CA0C15-8585-494A-93DF-07D706629793")]
    class BuddyAdapter : IDatevCtiControl
    {
        public void Dial(object pCallData)
        {
            DatevController.Dial(pCallData as IDatevCtiData);
        }

        public void Drop(object pCallData)
        {
            DatevController.Drop(pCallData as IDatevCtiData);
        }

    }
}
