// Stand-in for the game server's client model (CSBackEnd.ClientModels): the fields the game reads
// and writes.
namespace CSBackEnd.ClientModels
{
    public class Friend
    {
        public int id;
        public string beuid;
        public string name;
        public string fbid;
        public string gpuid;
    }
}
