// Stand-in for UniRx's ReactiveProperty: a value that tells its subscribers when it changes
// (no member beyond Value and its text is called yet).
namespace UniRx
{
    public class ReactiveProperty<T>
    {
        public T Value;

        public override string ToString() { return Value == null ? "null" : Value.ToString(); }
    }

    public class IntReactiveProperty : ReactiveProperty<int> { }
}
