/*
 * Carries one string, app_code, and has no other state or logic.
 */
namespace DorteLor
{
   public class UpdateIn
    {
       public string app_code { get; set; }
 
     }
}
