namespace GALTAVAN.Resources {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Texts {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Texts() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GALTAVAN.Resources.Texts", typeof(Texts).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion en cours....
        /// </summary>
        internal static string Common_Connecting {
            get {
                return ResourceManager.GetString("Common_Connecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Loading....
        /// </summary>
        internal static string Common_Loading {
            get {
                return ResourceManager.GetString("Common_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cancel.
        /// </summary>
        internal static string Common_Cancel {
            get {
                return ResourceManager.GetString("Common_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Save.
        /// </summary>
        internal static string Common_Save {
            get {
                return ResourceManager.GetString("Common_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Yes.
        /// </summary>
        internal static string Common_Yes {
            get {
                return ResourceManager.GetString("Common_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No.
        /// </summary>
        internal static string Common_No {
            get {
                return ResourceManager.GetString("Common_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème.
        /// </summary>
        internal static string Common_DlgTitleError {
            get {
                return ResourceManager.GetString("Common_DlgTitleError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation.
        /// </summary>
        internal static string Common_DlgTitleConfirm {
            get {
                return ResourceManager.GetString("Common_DlgTitleConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Requête non autorisée.
        /// </summary>
        internal static string Common_ErrorNotAuthorized {
            get {
                return ResourceManager.GetString("Common_ErrorNotAuthorized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez remplir tous les champs.
        /// </summary>
        internal static string Common_ErrorEmptyField {
            get {
                return ResourceManager.GetString("Common_ErrorEmptyField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue sur le serveur. Merci de recommencer ultérieurement ou de nous contacter directement.
        /// </summary>
        internal static string Common_ErrorServer {
            get {
                return ResourceManager.GetString("Common_ErrorServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le serveur ne peut répondre à votre requête.
        /// </summary>
        internal static string Common_ErrorServerReturned {
            get {
                return ResourceManager.GetString("Common_ErrorServerReturned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le numéro de téléphone saisi n&apos;est pas valide..
        /// </summary>
        internal static string Common_InvalidPhone {
            get {
                return ResourceManager.GetString("Common_InvalidPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OK.
        /// </summary>
        internal static string Common_OK {
            get {
                return ResourceManager.GetString("Common_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;adresse e-mail saisie n&apos;est pas valide..
        /// </summary>
        internal static string Common_ErrorInvalidEmail {
            get {
                return ResourceManager.GetString("Common_ErrorInvalidEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Domaine de production.
        /// </summary>
        internal static string Common_WineDomain {
            get {
                return ResourceManager.GetString("Common_WineDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de vin.
        /// </summary>
        internal static string Common_WineType {
            get {
                return ResourceManager.GetString("Common_WineType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contenance de la bouteille.
        /// </summary>
        internal static string Common_WineBottle {
            get {
                return ResourceManager.GetString("Common_WineBottle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Origine.
        /// </summary>
        internal static string Common_WineCountry {
            get {
                return ResourceManager.GetString("Common_WineCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Origine.
        /// </summary>
        internal static string Common_CigarCountry {
            get {
                return ResourceManager.GetString("Common_CigarCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Longueur.
        /// </summary>
        internal static string Common_CigarLength {
            get {
                return ResourceManager.GetString("Common_CigarLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Diamètre.
        /// </summary>
        internal static string Common_CigarDiameter {
            get {
                return ResourceManager.GetString("Common_CigarDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans mot d&apos;accompagnement.
        /// </summary>
        internal static string Common_CardMessageNone {
            get {
                return ResourceManager.GetString("Common_CardMessageNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bon anniversaire.
        /// </summary>
        internal static string Common_CardMessageBirthday {
            get {
                return ResourceManager.GetString("Common_CardMessageBirthday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Merci pour tout.
        /// </summary>
        internal static string Common_CardMessageThanks {
            get {
                return ResourceManager.GetString("Common_CardMessageThanks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Félicitations.
        /// </summary>
        internal static string Common_CardMessageCongrats {
            get {
                return ResourceManager.GetString("Common_CardMessageCongrats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Personalisé, saisissez votre texte.
        /// </summary>
        internal static string Common_CardMessageCustom {
            get {
                return ResourceManager.GetString("Common_CardMessageCustom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suisse.
        /// </summary>
        internal static string Common_CountrySwitzerland {
            get {
                return ResourceManager.GetString("Common_CountrySwitzerland", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Allemagne.
        /// </summary>
        internal static string Common_CountryGermany {
            get {
                return ResourceManager.GetString("Common_CountryGermany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à France.
        /// </summary>
        internal static string Common_CountryFrance {
            get {
                return ResourceManager.GetString("Common_CountryFrance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Italie.
        /// </summary>
        internal static string Common_CountryItaly {
            get {
                return ResourceManager.GetString("Common_CountryItaly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vin/Cigare.
        /// </summary>
        internal static string ShopPage01_PageTitle {
            get {
                return ResourceManager.GetString("ShopPage01_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 
        ///Trouver son vin/cigare.
        ///Offrir son vin/cigare.
        ///C&apos;est facile et rapide.
        ///.
        /// </summary>
        internal static string ShopPage01_BigTitle {
            get {
                return ResourceManager.GetString("ShopPage01_BigTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ensuite en trois clics.
        /// </summary>
        internal static string ShopPage01_InClics {
            get {
                return ResourceManager.GetString("ShopPage01_InClics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre choix.
        /// </summary>
        internal static string ShopPage01_BtnYourChoice {
            get {
                return ResourceManager.GetString("ShopPage01_BtnYourChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je suis majeur.
        /// </summary>
        internal static string ShopPage01_ConfirmAdult {
            get {
                return ResourceManager.GetString("ShopPage01_ConfirmAdult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non, je ne suis pas majeur.
        /// </summary>
        internal static string ShopPage01_NotReady {
            get {
                return ResourceManager.GetString("ShopPage01_NotReady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement en cours....
        /// </summary>
        internal static string ShopPage01_Loading {
            get {
                return ResourceManager.GetString("ShopPage01_Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement terminé.
        /// </summary>
        internal static string ShopPage01_LoadingFinsihed {
            get {
                return ResourceManager.GetString("ShopPage01_LoadingFinsihed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le chargement a échoué !
        ///Appuyer pour réessayer....
        /// </summary>
        internal static string ShopPage01_LoadingFailed {
            get {
                return ResourceManager.GetString("ShopPage01_LoadingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de lancer la boutique pour le moment. Merci de réessayer ultérieurement.
        /// </summary>
        internal static string ShopPag01_ErrorLoading {
            get {
                return ResourceManager.GetString("ShopPag01_ErrorLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à J&apos;offre un cigare.
        /// </summary>
        internal static string ShopPage03_BtnOneCigar {
            get {
                return ResourceManager.GetString("ShopPage03_BtnOneCigar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à J&apos;offre trois cigares.
        /// </summary>
        internal static string ShopPage03_BtnThreeCigars {
            get {
                return ResourceManager.GetString("ShopPage03_BtnThreeCigars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre vin.
        /// </summary>
        internal static string ShopPage02_PageTitle {
            get {
                return ResourceManager.GetString("ShopPage02_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous pouvons vous proposer une livraison somelier.
        ///Le jour que vous souhaitez, un somelier vous délivre le vin à domicile.
        ///.
        /// </summary>
        internal static string ShopPage02_Intro {
            get {
                return ResourceManager.GetString("ShopPage02_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je propose un vin.
        /// </summary>
        internal static string ShopPage02_BtnOneBottle {
            get {
                return ResourceManager.GetString("ShopPage02_BtnOneBottle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je propose trois vin.
        /// </summary>
        internal static string ShopPage02_BtnThreeBottles {
            get {
                return ResourceManager.GetString("ShopPage02_BtnThreeBottles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je n&apos;offre pas de vin.
        /// </summary>
        internal static string ShopPage02_BtnNoWine {
            get {
                return ResourceManager.GetString("ShopPage02_BtnNoWine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre cigare.
        /// </summary>
        internal static string ShopPage03_PageTitle {
            get {
                return ResourceManager.GetString("ShopPage03_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous pouvons vous proposer un abonnement de 6 à 12 mois.
        ///Recevez chaque mois un cigare. Pendant l&apos;envoi, un mot personnalisé avec votre cigare.
        ///.
        /// </summary>
        internal static string ShopPage03_Intro {
            get {
                return ResourceManager.GetString("ShopPage03_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je n&apos;offre pas de cigare.
        /// </summary>
        internal static string ShopPage03_BtnNoCigar {
            get {
                return ResourceManager.GetString("ShopPage03_BtnNoCigar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mais vous n&apos;avez rien sélectionné. Merci de choisir, un vin ou un cigare.
        /// </summary>
        internal static string ShopPage03_ErrorNothingSelected {
            get {
                return ResourceManager.GetString("ShopPage03_ErrorNothingSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre texte.
        /// </summary>
        internal static string ShopPage04_PageTitle {
            get {
                return ResourceManager.GetString("ShopPage04_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir un texte pour votre carte de visite......
        /// </summary>
        internal static string ShopPage04_Intro {
            get {
                return ResourceManager.GetString("ShopPage04_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider votre texte.
        /// </summary>
        internal static string ShopPage04_BtnConfirm {
            get {
                return ResourceManager.GetString("ShopPage04_BtnConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisissez votre texte personalisé.
        /// </summary>
        internal static string ShopPage04_CustomLabel {
            get {
                return ResourceManager.GetString("ShopPage04_CustomLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre texte ne peut pas être vide.
        /// </summary>
        internal static string ShopPage04_ErrorCustomEmpty {
            get {
                return ResourceManager.GetString("ShopPage04_ErrorCustomEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre commande.
        /// </summary>
        internal static string ShopPageOrder_PageTitle {
            get {
                return ResourceManager.GetString("ShopPageOrder_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre commande est prête.
        ///.
        /// </summary>
        internal static string ShopPageOrder_Intro {
            get {
                return ResourceManager.GetString("ShopPageOrder_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Frais de livraison.
        /// </summary>
        internal static string ShopPageOrder_Delivery {
            get {
                return ResourceManager.GetString("ShopPageOrder_Delivery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total.
        /// </summary>
        internal static string ShopPageOrder_Total {
            get {
                return ResourceManager.GetString("ShopPageOrder_Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom d&apos;utilisateur ou adresse e-mail.
        /// </summary>
        internal static string ShopPageOrder_EntryUsername {
            get {
                return ResourceManager.GetString("ShopPageOrder_EntryUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe.
        /// </summary>
        internal static string ShopPageOrder_EntryPassword {
            get {
                return ResourceManager.GetString("ShopPageOrder_EntryPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se connecter.
        /// </summary>
        internal static string ShopPageOrder_BtnLogin {
            get {
                return ResourceManager.GetString("ShopPageOrder_BtnLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Créer un compte.
        /// </summary>
        internal static string ShopPageOrder_BtnRegister {
            get {
                return ResourceManager.GetString("ShopPageOrder_BtnRegister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acheter maintenant.
        /// </summary>
        internal static string ShopPageOrder_BtnOrder {
            get {
                return ResourceManager.GetString("ShopPageOrder_BtnOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse de livraison.
        /// </summary>
        internal static string ShopPageOrder_DeliveryAddress {
            get {
                return ResourceManager.GetString("ShopPageOrder_DeliveryAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de livraison souhaitée.
        /// </summary>
        internal static string ShopPageOrder_DeliveryDate {
            get {
                return ResourceManager.GetString("ShopPageOrder_DeliveryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez été bloqué par le système suite à 3 tentatives erronées. Merci de nous contacter avant de réessayer.
        /// </summary>
        internal static string ShopPageOrder_ErrorLocked {
            get {
                return ResourceManager.GetString("ShopPageOrder_ErrorLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion échouée. Merci de vérifier les informations saisies.
        /// </summary>
        internal static string ShopPageOrder_ErrorLogin {
            get {
                return ResourceManager.GetString("ShopPageOrder_ErrorLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création d&apos;un compte.
        /// </summary>
        internal static string RegisterPage_PageTitle {
            get {
                return ResourceManager.GetString("RegisterPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre compte.
        /// </summary>
        internal static string RegisterPage_Account {
            get {
                return ResourceManager.GetString("RegisterPage_Account", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse e-mail.
        /// </summary>
        internal static string RegisterPage_Email {
            get {
                return ResourceManager.GetString("RegisterPage_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe (8 caractères minimum).
        /// </summary>
        internal static string RegisterPage_Password {
            get {
                return ResourceManager.GetString("RegisterPage_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enregistrer.
        /// </summary>
        internal static string RegisterPage_BtnRegister {
            get {
                return ResourceManager.GetString("RegisterPage_BtnRegister", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse de facturation.
        /// </summary>
        internal static string RegisterPage_BillingAddress {
            get {
                return ResourceManager.GetString("RegisterPage_BillingAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prénom.
        /// </summary>
        internal static string RegisterPage_Firstname {
            get {
                return ResourceManager.GetString("RegisterPage_Firstname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        internal static string RegisterPage_Lastname {
            get {
                return ResourceManager.GetString("RegisterPage_Lastname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse.
        /// </summary>
        internal static string RegisterPage_Address {
            get {
                return ResourceManager.GetString("RegisterPage_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NPA.
        /// </summary>
        internal static string RegisterPage_Zip {
            get {
                return ResourceManager.GetString("RegisterPage_Zip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ville.
        /// </summary>
        internal static string RegisterPage_City {
            get {
                return ResourceManager.GetString("RegisterPage_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléphone.
        /// </summary>
        internal static string RegisterPage_Phone {
            get {
                return ResourceManager.GetString("RegisterPage_Phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer (même mot de passe que ci dessus).
        /// </summary>
        internal static string RegisterPage_Confirm {
            get {
                return ResourceManager.GetString("RegisterPage_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner votre pays.
        /// </summary>
        internal static string RegisterPage_ErrorCountry {
            get {
                return ResourceManager.GetString("RegisterPage_ErrorCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre mot de passe ne correspond les exigeances. Il doit comprendre 8 caractères minimum, avec au moins une majuscule, un chiffre et un signe spécial (*, !, ?, - . ...).
        /// </summary>
        internal static string Register_ErrorPassword {
            get {
                return ResourceManager.GetString("Register_ErrorPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le mot de passe de confirmation ne correspond pas au premier mot de passe.
        /// </summary>
        internal static string Register_ErrorConfirm {
            get {
                return ResourceManager.GetString("Register_ErrorConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à J&apos;ai pris connaissance des conditions générales de vente.
        /// </summary>
        internal static string Register_ReadConditions {
            get {
                return ResourceManager.GetString("Register_ReadConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez accepter les conditions générales de vente.
        /// </summary>
        internal static string RegisterPage_ErrorConditions {
            get {
                return ResourceManager.GetString("RegisterPage_ErrorConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création du compte en cours....
        /// </summary>
        internal static string RegisterPage_Registering {
            get {
                return ResourceManager.GetString("RegisterPage_Registering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un problème est survenu lors de la création de vôtre compte. Merci de recommencer ultérieurement.
        /// </summary>
        internal static string RegisterPage_ErrorRegistering {
            get {
                return ResourceManager.GetString("RegisterPage_ErrorRegistering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les données ne sont pas valides.
        /// </summary>
        internal static string RegisterPage_ErrorInvalid {
            get {
                return ResourceManager.GetString("RegisterPage_ErrorInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un problème est survenu lors de la création de vôtre compte. Merci de recommencer ultérieurement.
        /// </summary>
        internal static string RegisterPage_ErrorCreatingUser {
            get {
                return ResourceManager.GetString("RegisterPage_ErrorCreatingUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette adresse e-mail est déjà utilisée. Merci d&apos;utiliser la fonction mot de passe oublié.
        /// </summary>
        internal static string RegisterPage_ErrorExists {
            get {
                return ResourceManager.GetString("RegisterPage_ErrorExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pays.
        /// </summary>
        internal static string RegisterPage_Country {
            get {
                return ResourceManager.GetString("RegisterPage_Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions Générales de Vente.
        /// </summary>
        internal static string ConditionsPage_PageTitle {
            get {
                return ResourceManager.GetString("ConditionsPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions.
        /// </summary>
        internal static string ConditionsPage_CG {
            get {
                return ResourceManager.GetString("ConditionsPage_CG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresses de livraison.
        /// </summary>
        internal static string AddressPage_PageTitle {
            get {
                return ResourceManager.GetString("AddressPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lors de vôtre commande, vous pouvez soir utiliser votre adresse de facturation comme adresse de livraison, ou utiliser une de vos adresse de livraison.
        ///Vous pouvez à tout moment modifier, ajouter ou supprimer une adresse dans cette page..
        /// </summary>
        internal static string AddressPage_Intro {
            get {
                return ResourceManager.GetString("AddressPage_Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement de vos adresses de livraison en cours....
        /// </summary>
        internal static string AddressPage_LoadingAddressBooks {
            get {
                return ResourceManager.GetString("AddressPage_LoadingAddressBooks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un problème est survenu lors du chargement de vos adresses de livraison. Merci de recommencer ultérieurement.
        /// </summary>
        internal static string AddressPage_ErrorLoading {
            get {
                return ResourceManager.GetString("AddressPage_ErrorLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utiliser l&apos;adresse de facturation.
        /// </summary>
        internal static string AddressPage_UseBillAddress {
            get {
                return ResourceManager.GetString("AddressPage_UseBillAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation de la suppression.
        /// </summary>
        internal static string AddressPage_DlgConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("AddressPage_DlgConfirmDeleteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etes vous sûr de vouloir supprimer cette adresse ?.
        /// </summary>
        internal static string AddressPage_DlgConfirmDelete {
            get {
                return ResourceManager.GetString("AddressPage_DlgConfirmDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppression de cette adresse.
        /// </summary>
        internal static string AddressPage_DeleteAddress {
            get {
                return ResourceManager.GetString("AddressPage_DeleteAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un problème est survenu lors de la suppression de votre adresse de livraison. Merci de recommencer ultérieurement.
        /// </summary>
        internal static string AddressPage_ErrorDeleting {
            get {
                return ResourceManager.GetString("AddressPage_ErrorDeleting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification d&apos;adresse de livraison.
        /// </summary>
        internal static string AddressEditPage_PageTitle {
            get {
                return ResourceManager.GetString("AddressEditPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier cette adresse.
        /// </summary>
        internal static string AddressEditPage_UpdateAddress {
            get {
                return ResourceManager.GetString("AddressEditPage_UpdateAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paiement par carte crédit.
        /// </summary>
        internal static string CreditCardPage_PageTitle {
            get {
                return ResourceManager.GetString("CreditCardPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Procéder au paiement.
        /// </summary>
        internal static string CreditCardPage_BtnBuy {
            get {
                return ResourceManager.GetString("CreditCardPage_BtnBuy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de contacter le serveur. Merci de recommencer ultérieurement.
        /// </summary>
        internal static string CreditCardPage_ErrorIntent {
            get {
                return ResourceManager.GetString("CreditCardPage_ErrorIntent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue lors de l&apos;authentification 3D secure.
        /// </summary>
        internal static string CreditCard_Error3DSecure {
            get {
                return ResourceManager.GetString("CreditCard_Error3DSecure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre système ne supporte pas la sécurité 3D secure. Impossible de procéder au paiement. Merci d&apos;essayer depuis un autre appareil..
        /// </summary>
        internal static string CreditCard_ErrorSecurityUnsupported {
            get {
                return ResourceManager.GetString("CreditCard_ErrorSecurityUnsupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de carte.
        /// </summary>
        internal static string CreditCard_Number {
            get {
                return ResourceManager.GetString("CreditCard_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validité.
        /// </summary>
        internal static string CreditCard_Validity {
            get {
                return ResourceManager.GetString("CreditCard_Validity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MM/AA.
        /// </summary>
        internal static string CreditCard_ValidityPlaceholder {
            get {
                return ResourceManager.GetString("CreditCard_ValidityPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code de sécurité (CVC/CVV)..
        /// </summary>
        internal static string CreditCard_CVC {
            get {
                return ResourceManager.GetString("CreditCard_CVC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se souvenir de cette carte.
        /// </summary>
        internal static string CreditCard_RememberMe {
            get {
                return ResourceManager.GetString("CreditCard_RememberMe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cela permet à Galtavan, votre banque ou l&apos;operateur gérant les paiements de sécuriser votre carte. A l&apos;aide d&apos;un algorythme (SCA-ready integration), nous pouvons déclencher une demande d&apos;authentification selon les réglement en viguer, et faciliter les possiblités mise à disposition..
        /// </summary>
        internal static string CreditCard_RememberMeInfo {
            get {
                return ResourceManager.GetString("CreditCard_RememberMeInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur inattendue durant le paiement. Merci d&apos;essayer ultérieurement.
        /// </summary>
        internal static string CreditCard_ErrorUnexpected {
            get {
                return ResourceManager.GetString("CreditCard_ErrorUnexpected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette carte n&apos;est pas valide, merci de vérifier le numéro inscrit..
        /// </summary>
        internal static string CreditCard_ErrorInvalidCard {
            get {
                return ResourceManager.GetString("CreditCard_ErrorInvalidCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de validité inscrite n&apos;est pas valide. Merci de vérifier.
        /// </summary>
        internal static string CreditCard_ErrorInvalidDate {
            get {
                return ResourceManager.GetString("CreditCard_ErrorInvalidDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paiement en cours....
        /// </summary>
        internal static string CreditCard_Processing {
            get {
                return ResourceManager.GetString("CreditCard_Processing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur s&apos;est produite (statut {0})..
        /// </summary>
        internal static string CreditCard_ErrorStatus {
            get {
                return ResourceManager.GetString("CreditCard_ErrorStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commande enregistrée.
        /// </summary>
        internal static string SuccessPage_PageTitle {
            get {
                return ResourceManager.GetString("SuccessPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retour à l&apos;accueil.
        /// </summary>
        internal static string SuccessPage_BackToStart {
            get {
                return ResourceManager.GetString("SuccessPage_BackToStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Merci pour votre commande. Votre payement a été enregistré. Le statut de votre commande peut être consulté dans le menu compte..
        /// </summary>
        internal static string SuccessPage_SuccessMsg {
            get {
                return ResourceManager.GetString("SuccessPage_SuccessMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fleurs Galtavan.
        /// </summary>
        internal static string SuccessPage_Flowers {
            get {
                return ResourceManager.GetString("SuccessPage_Flowers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos commandes.
        /// </summary>
        internal static string OrdersPage_PageTitle {
            get {
                return ResourceManager.GetString("OrdersPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de lire la liste des commandes pour le moment. Merci de réessayer ultérieurement.
        /// </summary>
        internal static string OrdersPage_ErrorLoading {
            get {
                return ResourceManager.GetString("OrdersPage_ErrorLoading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse de livraison.
        /// </summary>
        internal static string OrdersPage_DeliveryAddress {
            get {
                return ResourceManager.GetString("OrdersPage_DeliveryAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Texte de votre carte.
        /// </summary>
        internal static string OrdersPage_Message {
            get {
                return ResourceManager.GetString("OrdersPage_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre compte.
        /// </summary>
        internal static string AccountPage_PageTitle {
            get {
                return ResourceManager.GetString("AccountPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos informations.
        /// </summary>
        internal static string AccountPage_AccountTitle {
            get {
                return ResourceManager.GetString("AccountPage_AccountTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous êtes connecté avec le compte suivant :.
        /// </summary>
        internal static string AccountPage_Username {
            get {
                return ResourceManager.GetString("AccountPage_Username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se déconnecter.
        /// </summary>
        internal static string AccountPage_BtnLogoff {
            get {
                return ResourceManager.GetString("AccountPage_BtnLogoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pouvez à tout moment modifier ou supprimer vos adresses de livraison depuis la page de la boutique, soit avant, soit pendant la saisi d&apos;une commande..
        /// </summary>
        internal static string AccountPage_AddressTitle {
            get {
                return ResourceManager.GetString("AccountPage_AddressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etes-vous sûr de vouloir vous déconnecter ?.
        /// </summary>
        internal static string AccountPage_ConfirmLogout {
            get {
                return ResourceManager.GetString("AccountPage_ConfirmLogout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier vos données personnelles.
        /// </summary>
        internal static string AccountPage_BtnModify {
            get {
                return ResourceManager.GetString("AccountPage_BtnModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se connecter.
        /// </summary>
        internal static string AccountPage_BtnLogin {
            get {
                return ResourceManager.GetString("AccountPage_BtnLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après avoir saisi vos adresses de livraison depuis la page de la boutique, votre historique de commande devient disponible et vous pouvez suivre leur status.
        ///Vous pouvez à tout moment modifier ou supprimer vos adresses de livraison depuis la page de la boutique, soit avant, soit pendant la saisi d&apos;une commande..
        /// </summary>
        internal static string AccountPage_RegisterInfo {
            get {
                return ResourceManager.GetString("AccountPage_RegisterInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentification.
        /// </summary>
        internal static string AccountPage_LoginTitle {
            get {
                return ResourceManager.GetString("AccountPage_LoginTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création de compte.
        /// </summary>
        internal static string AccountPage_NewTitle {
            get {
                return ResourceManager.GetString("AccountPage_NewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification des données personnelles.
        /// </summary>
        internal static string ModifyBillingPage_PageTitle {
            get {
                return ResourceManager.GetString("ModifyBillingPage_PageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier mon compte.
        /// </summary>
        internal static string ModifyBillingPage_BtnModify {
            get {
                return ResourceManager.GetString("ModifyBillingPage_BtnModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier mon adresse de livraison.
        /// </summary>
        internal static string ModifyBillingPage_UpdateAddress {
            get {
                return ResourceManager.GetString("ModifyBillingPage_UpdateAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un problème est survenu lors de la modification de vos donnée. Merci de recommencer ultérieurement.
        /// </summary>
        internal static string ModifyBillingPage_ErrorUpdating {
            get {
                return ResourceManager.GetString("ModifyBillingPage_ErrorUpdating", resourceCulture);
            }
        }
    }
}
