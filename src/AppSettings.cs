using System.Windows.Forms;
using Newtonsoft.Json;
using SunnyUI;

namespace Obsalin
{
    public class AppSettings
    {




        //telefonszám formátum pl 06 30 111 222 ... "xx xxx xxx xxx"
        public string PhoneFormat { get; set; } = "ƒƯƴƽƻƨƣǺǲǱǩǬǳ".se();
        //elő szűrés ha szám ezzel kezdődik csak akkor felvesszük
        public string FilterPhoneInitial { get; set; } = "".se();
        //hálózat felhasználói név
        public string Username { get; set; } = "";
        //hálózat jelszó
        public string Password { get; set; } = "";
        //csak akkor rögzítse az adatbázisba ha van telefonszámja 
        public bool IsSaveOnlyHasPhone { get; set; } = false;
        //lista kérées közötti időköz.. a Következő és Előző oldal gomb megnym eységére
        public int IntervalListMin { get; set; } = 1;
        public int IntervalListMax { get; set; } = 5;
        //következő oldal
        public int IntervalNextPageMin { get; set; } = 1;
        public int IntervalNextPageMax { get; set; } = 5;
        //részletek lekérdezése
        public int IntervalDetailMin { get; set; } = 1;
        public int IntervalDetailMax { get; set; } = 5;
        //szük url tartalom
        public string FilterUrls { get; set; } = "ﻂﻁﻍﺎﻎﻒﺍﻄﻁﻔﻁﺎﻎﻅﻔﻜﻃﻒﻉﻔﻅﻏﺎﻃﻏﻍﻜﻄﻏﻕﻂﻌﻅﻃﻌﻉﻃﻋﺎﻎﻅﻔﻜﻆﻁﻃﻅﻂﻏﻏﻋﺎﻎﻅﻔﻜﻆﻃﻇﺍﻁﻐﻉﺎﻅﻘﻐﻏﻎﻅﻁﺎﻃﻏﻍﻜﻇﻏﻏﻇﻌﻅﺍﻁﻎﻁﻌﻙﻔﻉﻃﻓﺎﻃﻏﻍﻜﻇﻏﻏﻇﻌﻅﻁﻄﻓﻅﻒﻖﻉﻃﻅﻓﺎﻃﻏﻍﻜﻇﻏﻏﻇﻌﻅﻓﻙﻎﻄﻉﻃﻁﻔﻉﻏﻎﺎﻃﻏﻍﻜﻇﻏﻏﻇﻌﻅﻕﻓﻅﻒﻃﻏﻎﻔﻅﻎﻔﺎﻃﻏﻍﻜﻇﻓﻔﻁﻔﻉﻃﺎﻃﻏﻍﻜﻍﻇﻉﻄﺎﻃﻏﻍﻜﻔﻉﻋﻔﻏﻋﺎﻃﻏﻍﻜﻔﻒﻁﻃﻋﻉﻎﻇﺎﻩﻎﻄﻏﻎﻅﻔﻗﻏﻒﻋﺍﻓﻔﺎﻃﻏﻍﻜﻗﻚﻒﻋﻔﺎﻃﻏﻍ".se();
    }
}
