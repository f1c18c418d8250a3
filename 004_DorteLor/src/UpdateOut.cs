/*
 * A plain data holder with an integer code, a message, app_code, version strings and a URL.
 */
using System;

namespace DorteLor
{
  public  class UpdateOut
    {
      public int code { get; set; }
      public string msg { get; set; }
      public string app_code { get; set; }
      public string MinVersion { get; set; }
      public string Version { get; set; }
      public string URL { get; set; }
  
    }
}
