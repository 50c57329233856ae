namespace LANVOLIX.Logic.Social
{
    /// <summary>
    /// Класс, содержащий информацию о подключении к авторизации соц.сетей.
    /// </summary>
    public class Socials
    {
        /// <summary>
        /// Идентификатор, полученный из Vk, обязательный параметр
        /// </summary>
        public static string vk_AppID = "YOUR_VK_APP_ID";
      
       

        public Socials()
        {
        }
    }



    /// <summary>
    /// Vk login holder; GetCode currently does nothing.
    /// </summary>
    public class Vk
    {
        public class VkJsonTokenResponse
        { }

        public void GetCode()
        {
                
        }
    }
}
