/*
 * Subclasses the base data-profile AccessProvider under this namespace, adding only an empty
 * constructor.
 */
using System.Data.OleDb;
using System.Web;
using IxvaRa.Base.DataProfile;
using IxvaRa.BLL;

namespace IxvaRa.Data.User
{
    public class AccessProvider : IxvaRa.Base.DataProfile.AccessProvider
    {
        public AccessProvider()
        {
        }
    }
}
