/*
 * Declares an empty public class whose protected Execute method does nothing.
 */
namespace Valdevel.CydaZo.Blazor.Components;

public class _Imports
{
    protected void Execute()
    {
    }
}
