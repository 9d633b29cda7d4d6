namespace IxvaRa.Base
{
    /// <summary>
    /// 模块 Web 服务基类
    /// </summary>
    public class WebServiceBase : System.Web.Services.WebService
    {
    }
}

namespace IxvaRa.Base.Json
{
    /// <summary>
    /// Ajax 调用的返回结果
    /// </summary>
    public class JsonResponse
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
