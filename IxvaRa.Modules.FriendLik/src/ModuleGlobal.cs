/*
 * Module-wide global class that adds nothing to ModuleGlobalBase.
 */
using IxvaRa.Base.Modules; 


namespace IxvaRa.Modules.FriendLik
{
    public class ModuleGlobal : ModuleGlobalBase
    {
    }
}
