// Stand-in for Seasar.NET's DI container (not served by NuGet): only what SourceConverter calls.
namespace Seasar.Framework.Container
{
	/// <summary>
	/// DIコンテナ
	/// </summary>
	public interface IS2Container
	{
		/// <summary>
		/// Returns the component named key (string) or whose class is or derives from key (Type).
		/// </summary>
		object GetComponent(object key);

		/// <summary>
		/// Makes the components of child reachable through this container.
		/// </summary>
		void Include(IS2Container child);

		/// <summary>
		/// Disposes the components made by this container and its included containers.
		/// </summary>
		void Destroy();
	}
}
