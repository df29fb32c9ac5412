using CodeStage.AntiCheat.ObscuredTypes;

namespace WildWestSaga.Pioneers
{
    /// <summary>
    /// Pioneers and cities of the player. Settlers are the pioneers already claimed from the
    /// current area; CitiesSettlers holds the pioneers claimed in each city.
    /// </summary>
    public class PioneersData
    {
        public InfiniteNumber CurrentPioneers = new InfiniteNumber();
        public InfiniteNumber ClaimPioneers = new InfiniteNumber();
        public InfiniteNumber SacrificedPioneers = new InfiniteNumber();
        public InfiniteNumber CurrentSacrificedPioneers = new InfiniteNumber();
        public InfiniteNumber TargetPioneers = new InfiniteNumber();
        public InfiniteNumber Settlers = new InfiniteNumber();
        public int CityIndex;
        public ObscuredDouble[] CitiesSettlers = new ObscuredDouble[0];
    }
}
