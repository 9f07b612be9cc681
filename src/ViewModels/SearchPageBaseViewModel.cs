/*
 * An empty subclass of BaseViewModel that adds nothing to it.
 */
namespace App2.ViewModels
{
    public class SearchPageBaseViewModel : BaseViewModel
    {
    }
}
