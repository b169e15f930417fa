/*
 * Current user state; an empty Account means no one is logged in.
 */
namespace Commond.Entity
{
    public class EntUser
    {
        public string Account { get; set; }
        public string Password { get; set; }
        public bool IsOnline { get; set; }
    }
}
