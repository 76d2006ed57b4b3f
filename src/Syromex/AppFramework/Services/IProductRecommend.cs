namespace Syromex.AppFramework.Services
{
    public interface IProductRecommendCollection
    {
        /// <summary>
        /// null when there is no recommendation for the location
        /// </summary>
        IProductRecommend Find(string location);
    }

    public interface IProductRecommend
    {
        int Id { get; }
        string Title { get; }
        string Url { get; }
        int Width { get; }
        int Height { get; }
    }
}
