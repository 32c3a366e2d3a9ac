/*
 * A contract with two parameterless hooks, OnAppearing and OnDisappearing, that return nothing.
 */
namespace RenlaVik.ConX.Infrastructure.Interfaces
{
    public interface IPageNavigationAware
    {
        void OnAppearing();

        void OnDisappearing();
    }
}
