/*
 * Handler signatures for dial and drop requests raised by DatevController.
 */
using Datev.Cti.Buddylib;

namespace DatevConnector.IDatev
{
    public delegate void DialHandler(object sender, DatevDialEventArgs e);
    public delegate void DropHandler(object sender, DatevDialEventArgs e);

}
