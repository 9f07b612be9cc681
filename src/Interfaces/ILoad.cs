namespace App2.Interfaces
{
    /// <summary>
    /// The loader shown while the catalogue is refreshed; the platform project implements it.
    /// </summary>
    public interface ILoad
    {
        void OpenLoad(string text);
        void CloseLoad();
    }
}
