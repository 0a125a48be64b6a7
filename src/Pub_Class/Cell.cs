namespace Pub_Class
{
    /// <summary>A cell of a grid, by row and column.</summary>
    public class Cell
    {
        public int Row;
        public int Col;
    }
}
