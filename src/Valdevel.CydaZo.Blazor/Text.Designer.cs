namespace Valdevel.CydaZo.Blazor {
    /// <summary>
    ///   Et sterkt typet ressourceoppslag for lokalisert tekst osv.
    /// </summary>
    // Denne klassen ble automatisk generert av StronglyTypedResourceBuilder
    // klassen via et verktøy som ResGen eller Visual Studio. For å legge til eller fjerne et medlem,
    // redigerer du .ResX filen og kjører på nytt ResGen (med /str alternativ), eller
    // bygger the VS prosjektet på nytt.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Text {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Text() {
        }
        
        /// <summary>
        ///   Returnerer den bufret ResourceManager-instansen som brukes av denne klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Valdevel.CydaZo.Blazor.Resources.Text", typeof(Text).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overstyr gjeldende tråds CurrentUICulture-egenskap for alle
        ///   ressurs oppslag ved å bruke denne sterkt skrevne ressursklassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Skjul fra Hjem.
        /// </summary>
        public static string ApplicationHideFromHome {
            get {
                return ResourceManager.GetString("ApplicationHideFromHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Installer.
        /// </summary>
        public static string ApplicationInstall {
            get {
                return ResourceManager.GetString("ApplicationInstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Installert.
        /// </summary>
        public static string ApplicationInstalled {
            get {
                return ResourceManager.GetString("ApplicationInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Siste.
        /// </summary>
        public static string ApplicationLatest {
            get {
                return ResourceManager.GetString("ApplicationLatest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Ikke installert.
        /// </summary>
        public static string ApplicationNotInstalled {
            get {
                return ResourceManager.GetString("ApplicationNotInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Åpne.
        /// </summary>
        public static string ApplicationOpen {
            get {
                return ResourceManager.GetString("ApplicationOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Kjører.
        /// </summary>
        public static string ApplicationRunning {
            get {
                return ResourceManager.GetString("ApplicationRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Vis på Hjem.
        /// </summary>
        public static string ApplicationShowOnHome {
            get {
                return ResourceManager.GetString("ApplicationShowOnHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Applikasjoner.
        /// </summary>
        public static string ApplicationsTitle {
            get {
                return ResourceManager.GetString("ApplicationsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Kunne ikke hente applikasjonsinformasjon fra CydaZo API.
        /// </summary>
        public static string ApplicationUnavailable {
            get {
                return ResourceManager.GetString("ApplicationUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Avinstaller.
        /// </summary>
        public static string ApplicationUninstall {
            get {
                return ResourceManager.GetString("ApplicationUninstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Oppdater.
        /// </summary>
        public static string ApplicationUpdate {
            get {
                return ResourceManager.GetString("ApplicationUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Versjon.
        /// </summary>
        public static string ApplicationVersion {
            get {
                return ResourceManager.GetString("ApplicationVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Artikkel.
        /// </summary>
        public static string ArticleCategoryArticle {
            get {
                return ResourceManager.GetString("ArticleCategoryArticle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Artikler.
        /// </summary>
        public static string ArticleCategoryArticles {
            get {
                return ResourceManager.GetString("ArticleCategoryArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Versjonsnotat.
        /// </summary>
        public static string ArticleCategoryReleaseNote {
            get {
                return ResourceManager.GetString("ArticleCategoryReleaseNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Versjonsnotater.
        /// </summary>
        public static string ArticleCategoryReleaseNotes {
            get {
                return ResourceManager.GetString("ArticleCategoryReleaseNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Video.
        /// </summary>
        public static string ArticleCategoryVideo {
            get {
                return ResourceManager.GetString("ArticleCategoryVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Videoer.
        /// </summary>
        public static string ArticleCategoryVideos {
            get {
                return ResourceManager.GetString("ArticleCategoryVideos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Last ned.
        /// </summary>
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Lastet ned til.
        /// </summary>
        public static string DownloadedTo {
            get {
                return ResourceManager.GetString("DownloadedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Noe gikk galt under nedlasting..
        /// </summary>
        public static string DownloadFailed {
            get {
                return ResourceManager.GetString("DownloadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Installerte applikasjoner.
        /// </summary>
        public static string HomeInstalledApplications {
            get {
                return ResourceManager.GetString("HomeInstalledApplications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Mine applikasjoner.
        /// </summary>
        public static string HomeMyApplications {
            get {
                return ResourceManager.GetString("HomeMyApplications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Nye artikler.
        /// </summary>
        public static string HomeRecentArticles {
            get {
                return ResourceManager.GetString("HomeRecentArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Nye versjonsnotater.
        /// </summary>
        public static string HomeRecentReleaseNotes {
            get {
                return ResourceManager.GetString("HomeRecentReleaseNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Språk.
        /// </summary>
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Kunne ikke lagre det valgte språket..
        /// </summary>
        public static string LanguageSaveFailed {
            get {
                return ResourceManager.GetString("LanguageSaveFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Applikasjoner.
        /// </summary>
        public static string NavApplications {
            get {
                return ResourceManager.GetString("NavApplications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Kontakt oss.
        /// </summary>
        public static string NavContact {
            get {
                return ResourceManager.GetString("NavContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Nedlastinger.
        /// </summary>
        public static string NavDownloads {
            get {
                return ResourceManager.GetString("NavDownloads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Hjem.
        /// </summary>
        public static string NavHome {
            get {
                return ResourceManager.GetString("NavHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Nyheter.
        /// </summary>
        public static string NavNews {
            get {
                return ResourceManager.GetString("NavNews", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Innstillinger.
        /// </summary>
        public static string NavSettings {
            get {
                return ResourceManager.GetString("NavSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Fant ingen applikasjoner i skyen..
        /// </summary>
        public static string NoApplicationsFound {
            get {
                return ResourceManager.GetString("NoApplicationsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Fant ingen artikler som passet med kriteriene..
        /// </summary>
        public static string NoArticlesFound {
            get {
                return ResourceManager.GetString("NoArticlesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Fant ingen andre versjoner..
        /// </summary>
        public static string NoOtherVersions {
            get {
                return ResourceManager.GetString("NoOtherVersions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Siden du leter etter finnes ikke..
        /// </summary>
        public static string NotFoundMessage {
            get {
                return ResourceManager.GetString("NotFoundMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Finner ikke siden.
        /// </summary>
        public static string NotFoundTitle {
            get {
                return ResourceManager.GetString("NotFoundTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Ok.
        /// </summary>
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Åpne app-innstillinger.
        /// </summary>
        public static string OpenAppSettings {
            get {
                return ResourceManager.GetString("OpenAppSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Last inn på nytt.
        /// </summary>
        public static string Reload {
            get {
                return ResourceManager.GetString("Reload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Innstillinger.
        /// </summary>
        public static string SettingsTitle {
            get {
                return ResourceManager.GetString("SettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Det skjedde en uventet feil..
        /// </summary>
        public static string UnhandledError {
            get {
                return ResourceManager.GetString("UnhandledError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på For å fjerne programmet ditt,
        ///åpner du app-innstillingene i iOS Innstillinger og avinstallerer programmet..
        /// </summary>
        public static string UninstallInstructions {
            get {
                return ResourceManager.GetString("UninstallInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Det er kanskje behov for omstart av enheten..
        /// </summary>
        public static string UninstallRestartMayBeRequired {
            get {
                return ResourceManager.GetString("UninstallRestartMayBeRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på iOS -&gt; Innstillinger -&gt; Generelt -&gt; {0} -&gt; Avinstaller.
        /// </summary>
        public static string UninstallSearchFor {
            get {
                return ResourceManager.GetString("UninstallSearchFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Ukjent.
        /// </summary>
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søker etter en lokalisert streng som ligner på Vis alle.
        /// </summary>
        public static string ViewAll {
            get {
                return ResourceManager.GetString("ViewAll", resourceCulture);
            }
        }
    }
}
