namespace Assets._Script.General
{
    public class PageEnum
    {
        /// <summary>
        /// Scenes by build index: 0 the game, then one a level. The level buttons carry these names.
        /// </summary>
        public enum Pagename
        {
            Game,
            Level1,
            Level2,
            Level3
        }
    }
}
