using System.Collections.Generic;

namespace Games.LogicObj
{
    /// <summary>The main player's fashions: the stars of each one owned, by fashion id.</summary>
    public class FashionData
    {
        public Dictionary<uint, int> stars = new Dictionary<uint, int>();

        /// <summary>0 when the player does not own the fashion.</summary>
        public int GetMyFashionStar(uint fashionID)
        {
            int star;
            return stars.TryGetValue(fashionID, out star) ? star : 0;
        }
    }
}
