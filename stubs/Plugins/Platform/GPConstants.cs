// Stands in for the platform SDK's constants: the sign-in platform types.
namespace Lorrotix.Platform.GPConstants
{
	// Facebook and Google+ carry the provider codes GPUser.provider reports for them.
	public enum EPlatformType
	{
		EPlatformTypeNone = 0,
		EPlatformTypeGuest = 1,
		EPlatformTypeFacebook = 3,
		EPlatformTypeGooglePlus = 4,
	}
}
