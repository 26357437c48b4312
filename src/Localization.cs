/*
 * Keeps every text of the installer's window in one static table, one row per key and one column
 * per language, together with the current language code as process-wide state. GetString finds a
 * key's row, then takes the column at the position of the current code in LanguageCodes, falling
 * back to the English column. Helper.GetLanguages walks LanguageCodes and reads each LANGUAGE_
 * row, and UserControlSuccessfully uses InstallUninstallState names as keys. The controls shown
 * here read their texts when they are built and again on each "Localize" notification.
 * SetLanguageCode on its own therefore changes only texts read afterwards, and what is already on
 * screen changes once "Localize" is posted.
 */
using System;
using System.Collections.Generic;

namespace PassportPhotoPluginInstallation
{
    /// <summary>
    /// The installer's texts in its 11 languages. Each row of the table holds one key's texts in
    /// the order of LanguageCodes; English, the first column, is the fallback.
    /// </summary>
    public static class Localization
    {
        /// <summary>
        /// The position of each code is the column index into every row of Table, so this order and
        /// the order of texts in each row must match. For example, "DE" is at index 2, so
        /// GetString("LANGUAGE") under "DE" returns the third text, "Sprache". Adding a language
        /// means appending its code here, adding a text at the same position in every row, and
        /// adding a LANGUAGE_ row for it. Without that row, Helper.GetLanguages looks up
        /// "LANGUAGE_" plus the code and the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly string[] LanguageCodes = { "EN", "CN", "DE", "ES", "FR", "IT", "JP", "KR", "NL", "PT", "RU" };

        /// <summary>
        /// Keys are matched exactly and case-sensitively as callers pass them. The InstallOK to
        /// UninstallNOK rows must keep the spelling of the InstallUninstallState members, because
        /// UserControlSuccessfully looks them up by state.ToString(). Every row needs one text per
        /// entry of LanguageCodes; a shorter row makes GetString throw IndexOutOfRangeException for
        /// the languages past its end instead of falling back.
        /// </summary>
        private static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            { "Passport Photo", new[] { "Passport Photo", "护照照片", "Passfoto", "Foto de pasaporte", "Photo d'identité", "Foto tessera", "パスポート写真", "여권 사진", "Pasfoto", "Foto de passaporte", "Фото на паспорт" } },
            { "I_agree_to_the_EULA", new[] { "I agree to the EULA", "我同意最终用户许可协议", "Ich stimme der Lizenzvereinbarung zu", "Acepto el contrato de licencia", "J'accepte le contrat de licence", "Accetto il contratto di licenza", "使用許諾契約に同意します", "최종 사용자 사용권 계약에 동의합니다", "Ik ga akkoord met de licentieovereenkomst", "Aceito o contrato de licença", "Я принимаю лицензионное соглашение" } },
            { "ITEM_NAME_FOR_FILTER_MENU", new[] { "Item name for filter menu", "滤镜菜单中的名称", "Name im Filter-Menü", "Nombre en el menú Filtro", "Nom dans le menu Filtre", "Nome nel menu Filtro", "フィルターメニューの項目名", "필터 메뉴 항목 이름", "Naam in het menu Filter", "Nome no menu Filtro", "Название в меню «Фильтр»" } },
            { "LANGUAGE", new[] { "Language", "语言", "Sprache", "Idioma", "Langue", "Lingua", "言語", "언어", "Taal", "Idioma", "Язык" } },
            { "INSTALLED_PS_VERSIONS", new[] { "Installed versions", "已安装的版本", "Installierte Versionen", "Versiones instaladas", "Versions installées", "Versioni installate", "インストール済みのバージョン", "설치된 버전", "Geïnstalleerde versies", "Versões instaladas", "Установленные версии" } },
            { "INSTALL_PLUGIN", new[] { "Install plugin", "安装插件", "Plugin installieren", "Instalar plugin", "Installer le plugin", "Installa plugin", "プラグインをインストール", "플러그인 설치", "Plugin installeren", "Instalar plugin", "Установить плагин" } },
            { "UNINSTALL_PLUGIN", new[] { "Uninstall plugin", "卸载插件", "Plugin deinstallieren", "Desinstalar plugin", "Désinstaller le plugin", "Disinstalla plugin", "プラグインをアンインストール", "플러그인 제거", "Plugin verwijderen", "Desinstalar plugin", "Удалить плагин" } },
            { "PASSPORT_PHOTO_PLUGIN_INSTALLATION", new[] { "Passport Photo Plugin Installation", "护照照片插件安装", "Passfoto-Plugin-Installation", "Instalación del plugin Foto de pasaporte", "Installation du plugin Photo d'identité", "Installazione del plugin Foto tessera", "パスポート写真プラグインのインストール", "여권 사진 플러그인 설치", "Installatie van de pasfoto-plugin", "Instalação do plugin Foto de passaporte", "Установка плагина «Фото на паспорт»" } },
            { "InstallOK", new[] { "The plugin was installed.", "插件已安装。", "Das Plugin wurde installiert.", "El plugin se ha instalado.", "Le plugin a été installé.", "Il plugin è stato installato.", "プラグインをインストールしました。", "플러그인이 설치되었습니다.", "De plugin is geïnstalleerd.", "O plugin foi instalado.", "Плагин установлен." } },
            { "InstallNOK", new[] { "The plugin could not be installed.", "插件安装失败。", "Das Plugin konnte nicht installiert werden.", "No se pudo instalar el plugin.", "Le plugin n'a pas pu être installé.", "Impossibile installare il plugin.", "プラグインをインストールできませんでした。", "플러그인을 설치하지 못했습니다.", "De plugin kon niet worden geïnstalleerd.", "Não foi possível instalar o plugin.", "Не удалось установить плагин." } },
            { "UninstallOK", new[] { "The plugin was uninstalled.", "插件已卸载。", "Das Plugin wurde deinstalliert.", "El plugin se ha desinstalado.", "Le plugin a été désinstallé.", "Il plugin è stato disinstallato.", "プラグインをアンインストールしました。", "플러그인이 제거되었습니다.", "De plugin is verwijderd.", "O plugin foi desinstalado.", "Плагин удалён." } },
            { "UninstallNOK", new[] { "The plugin could not be uninstalled.", "插件卸载失败。", "Das Plugin konnte nicht deinstalliert werden.", "No se pudo desinstalar el plugin.", "Le plugin n'a pas pu être désinstallé.", "Impossibile disinstallare il plugin.", "プラグインをアンインストールできませんでした。", "플러그인을 제거하지 못했습니다.", "De plugin kon niet worden verwijderd.", "Não foi possível desinstalar o plugin.", "Не удалось удалить плагин." } },
            { "NO_INSTALLATION_FOUND", new[] { "No Adobe Photoshop and no Adobe Lightroom was found on this computer.", "在此计算机上未找到 Adobe Photoshop 或 Adobe Lightroom。", "Auf diesem Computer wurde weder Adobe Photoshop noch Adobe Lightroom gefunden.", "No se ha encontrado Adobe Photoshop ni Adobe Lightroom en este equipo.", "Ni Adobe Photoshop ni Adobe Lightroom n'ont été trouvés sur cet ordinateur.", "Su questo computer non sono stati trovati né Adobe Photoshop né Adobe Lightroom.", "このコンピューターには Adobe Photoshop も Adobe Lightroom も見つかりませんでした。", "이 컴퓨터에서 Adobe Photoshop과 Adobe Lightroom을 찾을 수 없습니다.", "Op deze computer is geen Adobe Photoshop en geen Adobe Lightroom gevonden.", "Não foi encontrado o Adobe Photoshop nem o Adobe Lightroom neste computador.", "На этом компьютере не найдены ни Adobe Photoshop, ни Adobe Lightroom." } },
            { "INFO_TEXT", new[] {
                "Installs the helper app into ProgramData, a script into the Filter menu of each Photoshop and an external editor preset into each Lightroom.",
                "将辅助程序安装到 ProgramData，将脚本安装到每个 Photoshop 的“滤镜”菜单，并将外部编辑器预设安装到每个 Lightroom。",
                "Installiert die Hilfsanwendung in ProgramData, ein Skript in das Filter-Menü jedes Photoshop und eine Vorgabe für externe Editoren in jedes Lightroom.",
                "Instala la aplicación auxiliar en ProgramData, un script en el menú Filtro de cada Photoshop y un ajuste preestablecido de editor externo en cada Lightroom.",
                "Installe l'application d'aide dans ProgramData, un script dans le menu Filtre de chaque Photoshop et un paramètre prédéfini d'éditeur externe dans chaque Lightroom.",
                "Installa l'app di supporto in ProgramData, uno script nel menu Filtro di ogni Photoshop e un predefinito per editor esterno in ogni Lightroom.",
                "ヘルパーアプリを ProgramData に、スクリプトを各 Photoshop のフィルターメニューに、外部エディターのプリセットを各 Lightroom にインストールします。",
                "도우미 앱을 ProgramData에, 스크립트를 각 Photoshop의 필터 메뉴에, 외부 편집기 사전 설정을 각 Lightroom에 설치합니다.",
                "Installeert de hulpapp in ProgramData, een script in het menu Filter van elke Photoshop en een voorinstelling voor externe editors in elke Lightroom.",
                "Instala a aplicação auxiliar em ProgramData, um script no menu Filtro de cada Photoshop e uma predefinição de editor externo em cada Lightroom.",
                "Устанавливает вспомогательное приложение в ProgramData, сценарий в меню «Фильтр» каждого Photoshop и набор настроек внешнего редактора в каждый Lightroom." } },
            { "LANGUAGE_EN", new[] { "English", "英语", "Englisch", "Inglés", "Anglais", "Inglese", "英語", "영어", "Engels", "Inglês", "Английский" } },
            { "LANGUAGE_CN", new[] { "Chinese", "中文", "Chinesisch", "Chino", "Chinois", "Cinese", "中国語", "중국어", "Chinees", "Chinês", "Китайский" } },
            { "LANGUAGE_DE", new[] { "German", "德语", "Deutsch", "Alemán", "Allemand", "Tedesco", "ドイツ語", "독일어", "Duits", "Alemão", "Немецкий" } },
            { "LANGUAGE_ES", new[] { "Spanish", "西班牙语", "Spanisch", "Español", "Espagnol", "Spagnolo", "スペイン語", "스페인어", "Spaans", "Espanhol", "Испанский" } },
            { "LANGUAGE_FR", new[] { "French", "法语", "Französisch", "Francés", "Français", "Francese", "フランス語", "프랑스어", "Frans", "Francês", "Французский" } },
            { "LANGUAGE_IT", new[] { "Italian", "意大利语", "Italienisch", "Italiano", "Italien", "Italiano", "イタリア語", "이탈리아어", "Italiaans", "Italiano", "Итальянский" } },
            { "LANGUAGE_JP", new[] { "Japanese", "日语", "Japanisch", "Japonés", "Japonais", "Giapponese", "日本語", "일본어", "Japans", "Japonês", "Японский" } },
            { "LANGUAGE_KR", new[] { "Korean", "韩语", "Koreanisch", "Coreano", "Coréen", "Coreano", "韓国語", "한국어", "Koreaans", "Coreano", "Корейский" } },
            { "LANGUAGE_NL", new[] { "Dutch", "荷兰语", "Niederländisch", "Neerlandés", "Néerlandais", "Olandese", "オランダ語", "네덜란드어", "Nederlands", "Neerlandês", "Нидерландский" } },
            { "LANGUAGE_PT", new[] { "Portuguese", "葡萄牙语", "Portugiesisch", "Portugués", "Portugais", "Portoghese", "ポルトガル語", "포르투갈어", "Portugees", "Português", "Португальский" } },
            { "LANGUAGE_RU", new[] { "Russian", "俄语", "Russisch", "Ruso", "Russe", "Russo", "ロシア語", "러시아어", "Russisch", "Russo", "Русский" } },
        };

        /// <summary>
        /// Starts as "EN", so texts are English until SetLanguageCode is called. Because it is
        /// static, it is shared by every window and by the tests, which set it back to "EN" when
        /// they finish.
        /// </summary>
        private static string languageCode = "EN";

        /// <summary>
        /// Read only from outside; SetLanguageCode is the only writer of languageCode.
        /// </summary>
        public static string LanguageCode
        {
            get { return languageCode; }
        }

        /// <summary>
        /// Stores the code without checking it. Array.IndexOf compares strings with ordinal
        /// equality, so a code outside LanguageCodes, or one in another case such as "de", is kept
        /// as it is, and GetString then returns English texts.
        /// </summary>
        public static void SetLanguageCode(string code)
        {
            languageCode = code;
        }

        /// <summary>
        /// The key's text in the current language, or in English where that language has none.
        /// </summary>
        public static string GetString(string key)
        {
            // An unknown key throws KeyNotFoundException here, because only a missing language
            // falls back to English, not a missing key.
            string[] texts = Table[key];
            // Looked up on every call, so a language change takes effect on the next read with no
            // cache to clear.
            int index = Array.IndexOf(LanguageCodes, languageCode);
            // The ?? operator binds tighter than ?:, so a null text in a known language also falls
            // back to texts[0]. Traced for LANGUAGE: "FR" gives index 4 and "Langue", while "XX"
            // gives -1 and "Language".
            return index < 0 ? texts[0] : texts[index] ?? texts[0];
        }
    }
}
