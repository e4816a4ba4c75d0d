/*
 * Void callback signature that hands its handlers a single true or false flag.
 */
namespace EnhancedScrollerDemos.SelectionDemo
{
    public delegate void SelectedChangedDelegate(bool val);
}
