/*
 * Groups one ball data, one launch analysis and one club model with status flags; Defaults resets
 * all three and marks the group initialized.
 */
namespace dalroLin {
    public class CAccuFlight {
        public CAccuFlight() {
            BallData = new CBallData();
            LaunchAnalysis = new CLaunchAnalysis();
            ClubModel = new CClubModel();
        }

        public void Defaults() {
            Initialized = true;
            BallData.Defaults();
            ClubModel.Defaults();
            LaunchAnalysis.Defaults();
            // No flight has been computed yet after a reset, so getters that check FlightValid
            // report failure.
            FlightValid = false;
        }

        public bool Initialized;

        public CBallData BallData;
        public CLaunchAnalysis LaunchAnalysis;
        public CClubModel    ClubModel;

        public bool FlightValid;

        public int TestVar;
    }
}
