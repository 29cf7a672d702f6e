/*
 * Forces the static initializers of the site's units in one fixed order, then calls an empty
 * Initialize hook, all from velleria's own class constructor. That constructor runs once, the
 * first time velleria is touched, so the whole chain runs at that moment. Each unit's initializer
 * runs at most once per application domain, so a unit already initialized elsewhere is skipped
 * here and the rest keep this order.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Dialogs.Resources_pt_BR;
using Borland.Delphi.Windows;
using Borland.Vcl;

namespace velleria.Units
{
    //
    //Programa principal
    //
    public sealed class velleria
    {
        /// <summary>
        /// Runs before any other member of velleria is used. If a forced initializer throws,
        /// RunClassConstructor raises TypeInitializationException, which escapes this constructor
        /// and leaves velleria itself unusable: each later access to it throws again without
        /// rerunning this body.
        /// </summary>
        static velleria()
        {
            // The system unit comes first, ahead of every site unit; RunClassConstructor returns
            // at once for a type whose initializer has already run, so listing a type twice here
            // would change nothing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // Global comes next; Usuario, Anuncio, Login and Tela all import its namespace, and
            // this sequence initializes each of them after it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Global.Units.Global).TypeHandle);
            // Default comes before Usuario, Anuncio, Login and Tela, each of which imports the
            // Default namespace.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Default.Units.Default).TypeHandle);
            // If any unit's initializer touches velleria during this chain on the same thread, the
            // runtime lets that access through without waiting, and it sees velleria before
            // Initialize has been called.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Usuario.Units.Usuario).TypeHandle);
            // Anuncio is forced before Login, NovaSenha and EstadosCidades, though its file
            // imports all three namespaces; an initializer here that reads a static member of one
            // of them would trigger that type's own initializer on demand at that point instead.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Anuncio.Units.Anuncio).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UnCliptografia.Units.UnCliptografia).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Login.Units.Login).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classificados.Units.Classificados).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TermoPoliticaUso.Units.TermoPoliticaUso).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EstadosCidades.Units.EstadosCidades).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NovaSenha.Units.NovaSenha).TypeHandle);
            // From here the list interleaves WebControl units with page units; their relative
            // order comes only from this sequence, so moving a line changes when that unit's
            // initializer runs relative to its neighbours.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Saldacao.Units.WebControl_Saldacao).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_BannerTop.Units.WebControl_BannerTop).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_BannerAnu.Units.WebControl_BannerAnu).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_BannerPub.Units.WebControl_BannerPub).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Links.Units.WebControl_Links).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Marketing.Units.Marketing).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComoFunciona.Units.ComoFunciona).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Publicidade.Units.WebControl_Publicidade).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DicaAnuncio.Units.DicaAnuncio).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Ms.Units.WebControl_Ms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_MegaBonus.Units.WebControl_MegaBonus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Google.Units.WebControl_Google).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_SubMarino.Units.WebControl_SubMarino).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SemAnuncio.Units.SemAnuncio).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_PagSeguro.Units.WebControl_PagSeguro).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AnuncioRestrito.Units.AnuncioRestrito).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Mercado2.Units.WebControl_Mercado2).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_FriendFinder1.Units.WebControl_FriendFinder1).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_FriendFinder2.Units.WebControl_FriendFinder2).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_NorneMex.Units.WebControl_NorneMex).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Google2.Units.WebControl_Google2).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassificadosSexo.Units.ClassificadosSexo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_NorneMexVitrine.Units.WebControl_NorneMexVitrine).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_AnunLatEsq.Units.WebControl_AnunLatEsq).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Catho.Units.WebControl_Catho).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Dell.Units.WebControl_Dell).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Dell1.Units.WebControl_Dell1).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_PortalEdu.Units.WebControl_PortalEdu).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Manager.Units.WebControl_Manager).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_Buscape.Units.WebControl_Buscape).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_MercadoLivre.Units.WebControl_MercadoLivre).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_PagSeguro1.Units.WebControl_PagSeguro1).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_AmigosCom.Units.WebControl_AmigosCom).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebControl_IndicaAmigo.Units.WebControl_IndicaAmigo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IndicaAmigo.Units.IndicaAmigo).TypeHandle);
            // Tela is forced last, so its initializer runs after every unit above, including
            // Global and Default, whose namespaces it imports.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Tela.Units.Tela).TypeHandle);


            // Initialize runs only after every unit above has been initialized; it is empty, so for
            // now the class constructor does its work only through the forced initializers.
            Initialize();
        }
        /// <summary>
        /// Calling Initialize from outside before velleria is initialized first runs the class
        /// constructor, which calls Initialize itself, and then the outside call runs it again, so
        /// anything added here runs twice in that case.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
