/*
 * Business-layer class that passes each vote operation straight to one VoteDA instance, adding no
 * checks or changes of its own.
 */
namespace SELVEVAN.BLL
{
    public class VoteBLL
    {
        // 访问层对象
        private SELVEVAN.Access.VoteDA dataAccess = new SELVEVAN.Access.VoteDA();

        public bool Insert(SELVEVAN.Model.VoteModel model)
        {
            // The success flag comes from the data layer unchanged.
            return dataAccess.Insert(model);
        }

        public SELVEVAN.Model.VoteModel GetDetail(int ID)
        {
            return dataAccess.GetDetail(ID);
        }

        public void Update(SELVEVAN.Model.VoteModel model)
        {
            dataAccess.Update(model);
        }

        /// <summary>
        /// Overload for changing only the vote count of one record; the count is passed on as a
        /// string, exactly as given.
        /// </summary>
        public void Update(int ID, string VoteCount)
        {
            dataAccess.Update(ID, VoteCount);
        }

        public void Del(int ID)
        {
            dataAccess.Del(ID);
        }

        public SELVEVAN.Model.VoteModel[] Vote()
        {
            return dataAccess.Vote();
        }

        public SELVEVAN.Model.VoteModel[] GetList(string Key)
        {
            return dataAccess.GetList(Key);
        }

    }

}
