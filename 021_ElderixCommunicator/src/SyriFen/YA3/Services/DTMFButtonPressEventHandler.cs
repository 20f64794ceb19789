/*
 * Event delegate passing DTMFButtonPressEventArgs from a sender to subscribers.
 */
namespace SyriFen.YA3.Services
{
    public delegate void DTMFButtonPressEventHandler(object sender, DTMFButtonPressEventArgs args);
}
