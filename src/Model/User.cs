using PiPiBugNet.Models;
namespace Model
{
	/// <summary>
	/// 用户实体，即PiPiBugNet的UserModels。
	/// </summary>
	public class User : UserModels
	{
	}
}
