/*
 * Declares the user data-layer contract and hands out one shared DataProviderUser, created when
 * the class is first used, through GetInstance.
 */
namespace IxvaRa.Data.User.Interface
{
    /// <summary>
    /// 用户数据层接口
    /// </summary>
    public interface IDataProviderUser
    {
        int UserCustomField_GetUserIDByName(string UserName);
    }

    /// <summary>
    /// 用户数据层实例
    /// </summary>
    public class DbProviderUser
    {
        private static readonly IDataProviderUser instance = new IxvaRa.Data.User.DataProviderUser();

        public static IDataProviderUser GetInstance()
        {
            return instance;
        }
    }
}
