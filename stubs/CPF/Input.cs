// Stand-in for the CPF UI framework's input event args (CPF.Input): values only.
using System;

namespace CPF.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
    }
}
