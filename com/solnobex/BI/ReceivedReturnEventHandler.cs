/*
 * Callback signature: handlers take one ReceivedReturnEventArgs and return nothing.
 */
namespace com.solnobex.BI
{
    public delegate void ReceivedReturnEventHandler(ReceivedReturnEventArgs e);
}
