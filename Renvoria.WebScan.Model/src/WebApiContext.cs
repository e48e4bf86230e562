/*
 * Carries the current user, and offers a shared Empty instance whose user starts as null.
 */
namespace Renvoria.WebScan.Model
{
	public class WebApiContext
    {
		public User CurrentUser { get; set; }

        static WebApiContext _empty;
        public static WebApiContext Empty
        {
            get
            {
                // Empty is built on its first read and the same object is returned after that, so
                // a change to its CurrentUser shows in every later read.
                if (_empty == null)
                {
                    _empty = new WebApiContext()
                    {
                        CurrentUser = null
                    };
                }
                return _empty;
            }
        }
	}
}
