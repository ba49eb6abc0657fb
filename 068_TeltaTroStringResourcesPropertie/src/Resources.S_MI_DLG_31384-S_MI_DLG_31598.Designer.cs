namespace TeltaTro.StringResources.Properties {
    using System.Resources;
    using System.Runtime.CompilerServices;

    public partial class Resources {

        public static string S_MI_DLG_31384 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31384", resourceCulture);
            }
        }

        public static string S_MI_DLG_31385 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31385", resourceCulture);
            }
        }

        public static string S_MI_DLG_31386 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31386", resourceCulture);
            }
        }

        public static string S_MI_DLG_31387 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31387", resourceCulture);
            }
        }

        public static string S_MI_DLG_31388 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31388", resourceCulture);
            }
        }

        public static string S_MI_DLG_31389 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31389", resourceCulture);
            }
        }

        public static string S_MI_DLG_31390 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31390", resourceCulture);
            }
        }

        public static string S_MI_DLG_31391 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31391", resourceCulture);
            }
        }

        public static string S_MI_DLG_31392 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31392", resourceCulture);
            }
        }

        public static string S_MI_DLG_31393 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31393", resourceCulture);
            }
        }

        public static string S_MI_DLG_31394 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31394", resourceCulture);
            }
        }

        public static string S_MI_DLG_31395 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31395", resourceCulture);
            }
        }

        public static string S_MI_DLG_31396 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31396", resourceCulture);
            }
        }

        public static string S_MI_DLG_31397 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31397", resourceCulture);
            }
        }

        public static string S_MI_DLG_31398 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31398", resourceCulture);
            }
        }

        public static string S_MI_DLG_31399 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31399", resourceCulture);
            }
        }

        public static string S_MI_DLG_31400 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31400", resourceCulture);
            }
        }

        public static string S_MI_DLG_31401 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31401", resourceCulture);
            }
        }

        public static string S_MI_DLG_31402 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31402", resourceCulture);
            }
        }

        public static string S_MI_DLG_31403 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31403", resourceCulture);
            }
        }

        public static string S_MI_DLG_31404 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31404", resourceCulture);
            }
        }

        public static string S_MI_DLG_31405 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31405", resourceCulture);
            }
        }

        public static string S_MI_DLG_31406 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31406", resourceCulture);
            }
        }

        public static string S_MI_DLG_31407 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31407", resourceCulture);
            }
        }

        public static string S_MI_DLG_31408 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31408", resourceCulture);
            }
        }

        public static string S_MI_DLG_31409 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31409", resourceCulture);
            }
        }

        public static string S_MI_DLG_31410 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31410", resourceCulture);
            }
        }

        public static string S_MI_DLG_31411 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31411", resourceCulture);
            }
        }

        public static string S_MI_DLG_31412 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31412", resourceCulture);
            }
        }

        public static string S_MI_DLG_31413 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31413", resourceCulture);
            }
        }

        public static string S_MI_DLG_31414 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31414", resourceCulture);
            }
        }

        public static string S_MI_DLG_31415 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31415", resourceCulture);
            }
        }

        public static string S_MI_DLG_31416 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31416", resourceCulture);
            }
        }

        public static string S_MI_DLG_31417 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31417", resourceCulture);
            }
        }

        public static string S_MI_DLG_31418 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31418", resourceCulture);
            }
        }

        public static string S_MI_DLG_31419 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31419", resourceCulture);
            }
        }

        public static string S_MI_DLG_31420 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31420", resourceCulture);
            }
        }

        public static string S_MI_DLG_31421 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31421", resourceCulture);
            }
        }

        public static string S_MI_DLG_31422 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31422", resourceCulture);
            }
        }

        public static string S_MI_DLG_31423 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31423", resourceCulture);
            }
        }

        public static string S_MI_DLG_31424 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31424", resourceCulture);
            }
        }

        public static string S_MI_DLG_31425 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31425", resourceCulture);
            }
        }

        public static string S_MI_DLG_31426 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31426", resourceCulture);
            }
        }

        public static string S_MI_DLG_31427 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31427", resourceCulture);
            }
        }

        public static string S_MI_DLG_31428 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31428", resourceCulture);
            }
        }

        public static string S_MI_DLG_31429 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31429", resourceCulture);
            }
        }

        public static string S_MI_DLG_31430 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31430", resourceCulture);
            }
        }

        public static string S_MI_DLG_31431 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31431", resourceCulture);
            }
        }

        public static string S_MI_DLG_31432 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31432", resourceCulture);
            }
        }

        public static string S_MI_DLG_31433 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31433", resourceCulture);
            }
        }

        public static string S_MI_DLG_31434 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31434", resourceCulture);
            }
        }

        public static string S_MI_DLG_31435 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31435", resourceCulture);
            }
        }

        public static string S_MI_DLG_31436 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31436", resourceCulture);
            }
        }

        public static string S_MI_DLG_31437 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31437", resourceCulture);
            }
        }

        public static string S_MI_DLG_31438 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31438", resourceCulture);
            }
        }

        public static string S_MI_DLG_31439 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31439", resourceCulture);
            }
        }

        public static string S_MI_DLG_31440 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31440", resourceCulture);
            }
        }

        public static string S_MI_DLG_31441 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31441", resourceCulture);
            }
        }

        public static string S_MI_DLG_31442 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31442", resourceCulture);
            }
        }

        public static string S_MI_DLG_31443 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31443", resourceCulture);
            }
        }

        public static string S_MI_DLG_31444 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31444", resourceCulture);
            }
        }

        public static string S_MI_DLG_31445 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31445", resourceCulture);
            }
        }

        public static string S_MI_DLG_31446 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31446", resourceCulture);
            }
        }

        public static string S_MI_DLG_31447 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31447", resourceCulture);
            }
        }

        public static string S_MI_DLG_31448 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31448", resourceCulture);
            }
        }

        public static string S_MI_DLG_31449 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31449", resourceCulture);
            }
        }

        public static string S_MI_DLG_31450 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31450", resourceCulture);
            }
        }

        public static string S_MI_DLG_31451 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31451", resourceCulture);
            }
        }

        public static string S_MI_DLG_31452 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31452", resourceCulture);
            }
        }

        public static string S_MI_DLG_31453 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31453", resourceCulture);
            }
        }

        public static string S_MI_DLG_31454 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31454", resourceCulture);
            }
        }

        public static string S_MI_DLG_31455 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31455", resourceCulture);
            }
        }

        public static string S_MI_DLG_31456 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31456", resourceCulture);
            }
        }

        public static string S_MI_DLG_31457 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31457", resourceCulture);
            }
        }

        public static string S_MI_DLG_31458 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31458", resourceCulture);
            }
        }

        public static string S_MI_DLG_31459 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31459", resourceCulture);
            }
        }

        public static string S_MI_DLG_31460 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31460", resourceCulture);
            }
        }

        public static string S_MI_DLG_31461 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31461", resourceCulture);
            }
        }

        public static string S_MI_DLG_31462 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31462", resourceCulture);
            }
        }

        public static string S_MI_DLG_31463 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31463", resourceCulture);
            }
        }

        public static string S_MI_DLG_31464 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31464", resourceCulture);
            }
        }

        public static string S_MI_DLG_31465 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31465", resourceCulture);
            }
        }

        public static string S_MI_DLG_31466 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31466", resourceCulture);
            }
        }

        public static string S_MI_DLG_31467 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31467", resourceCulture);
            }
        }

        public static string S_MI_DLG_31468 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31468", resourceCulture);
            }
        }

        public static string S_MI_DLG_31469 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31469", resourceCulture);
            }
        }

        public static string S_MI_DLG_31470 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31470", resourceCulture);
            }
        }

        public static string S_MI_DLG_31471 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31471", resourceCulture);
            }
        }

        public static string S_MI_DLG_31472 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31472", resourceCulture);
            }
        }

        public static string S_MI_DLG_31473 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31473", resourceCulture);
            }
        }

        public static string S_MI_DLG_31474 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31474", resourceCulture);
            }
        }

        public static string S_MI_DLG_31475 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31475", resourceCulture);
            }
        }

        public static string S_MI_DLG_31476 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31476", resourceCulture);
            }
        }

        public static string S_MI_DLG_31477 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31477", resourceCulture);
            }
        }

        public static string S_MI_DLG_31478 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31478", resourceCulture);
            }
        }

        public static string S_MI_DLG_31479 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31479", resourceCulture);
            }
        }

        public static string S_MI_DLG_31480 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31480", resourceCulture);
            }
        }

        public static string S_MI_DLG_31481 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31481", resourceCulture);
            }
        }

        public static string S_MI_DLG_31482 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31482", resourceCulture);
            }
        }

        public static string S_MI_DLG_31483 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31483", resourceCulture);
            }
        }

        public static string S_MI_DLG_31484 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31484", resourceCulture);
            }
        }

        public static string S_MI_DLG_31485 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31485", resourceCulture);
            }
        }

        public static string S_MI_DLG_31486 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31486", resourceCulture);
            }
        }

        public static string S_MI_DLG_31487 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31487", resourceCulture);
            }
        }

        public static string S_MI_DLG_31488 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31488", resourceCulture);
            }
        }

        public static string S_MI_DLG_31489 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31489", resourceCulture);
            }
        }

        public static string S_MI_DLG_31490 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31490", resourceCulture);
            }
        }

        public static string S_MI_DLG_31491 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31491", resourceCulture);
            }
        }

        public static string S_MI_DLG_31492 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31492", resourceCulture);
            }
        }

        public static string S_MI_DLG_31493 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31493", resourceCulture);
            }
        }

        public static string S_MI_DLG_31494 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31494", resourceCulture);
            }
        }

        public static string S_MI_DLG_31495 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31495", resourceCulture);
            }
        }

        public static string S_MI_DLG_31496 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31496", resourceCulture);
            }
        }

        public static string S_MI_DLG_31497 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31497", resourceCulture);
            }
        }

        public static string S_MI_DLG_31498 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31498", resourceCulture);
            }
        }

        public static string S_MI_DLG_31499 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31499", resourceCulture);
            }
        }

        public static string S_MI_DLG_31500 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31500", resourceCulture);
            }
        }

        public static string S_MI_DLG_31501 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31501", resourceCulture);
            }
        }

        public static string S_MI_DLG_31502 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31502", resourceCulture);
            }
        }

        public static string S_MI_DLG_31503 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31503", resourceCulture);
            }
        }

        public static string S_MI_DLG_31504 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31504", resourceCulture);
            }
        }

        public static string S_MI_DLG_31505 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31505", resourceCulture);
            }
        }

        public static string S_MI_DLG_31506 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31506", resourceCulture);
            }
        }

        public static string S_MI_DLG_31507 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31507", resourceCulture);
            }
        }

        public static string S_MI_DLG_31508 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31508", resourceCulture);
            }
        }

        public static string S_MI_DLG_31509 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31509", resourceCulture);
            }
        }

        public static string S_MI_DLG_31510 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31510", resourceCulture);
            }
        }

        public static string S_MI_DLG_31511 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31511", resourceCulture);
            }
        }

        public static string S_MI_DLG_31512 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31512", resourceCulture);
            }
        }

        public static string S_MI_DLG_31513 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31513", resourceCulture);
            }
        }

        public static string S_MI_DLG_31514 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31514", resourceCulture);
            }
        }

        public static string S_MI_DLG_31515 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31515", resourceCulture);
            }
        }

        public static string S_MI_DLG_31516 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31516", resourceCulture);
            }
        }

        public static string S_MI_DLG_31517 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31517", resourceCulture);
            }
        }

        public static string S_MI_DLG_31518 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31518", resourceCulture);
            }
        }

        public static string S_MI_DLG_31519 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31519", resourceCulture);
            }
        }

        public static string S_MI_DLG_31520 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31520", resourceCulture);
            }
        }

        public static string S_MI_DLG_31521 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31521", resourceCulture);
            }
        }

        public static string S_MI_DLG_31522 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31522", resourceCulture);
            }
        }

        public static string S_MI_DLG_31523 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31523", resourceCulture);
            }
        }

        public static string S_MI_DLG_31524 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31524", resourceCulture);
            }
        }

        public static string S_MI_DLG_31525 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31525", resourceCulture);
            }
        }

        public static string S_MI_DLG_31526 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31526", resourceCulture);
            }
        }

        public static string S_MI_DLG_31527 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31527", resourceCulture);
            }
        }

        public static string S_MI_DLG_31528 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31528", resourceCulture);
            }
        }

        public static string S_MI_DLG_31529 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31529", resourceCulture);
            }
        }

        public static string S_MI_DLG_31530 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31530", resourceCulture);
            }
        }

        public static string S_MI_DLG_31531 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31531", resourceCulture);
            }
        }

        public static string S_MI_DLG_31532 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31532", resourceCulture);
            }
        }

        public static string S_MI_DLG_31533 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31533", resourceCulture);
            }
        }

        public static string S_MI_DLG_31534 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31534", resourceCulture);
            }
        }

        public static string S_MI_DLG_31535 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31535", resourceCulture);
            }
        }

        public static string S_MI_DLG_31536 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31536", resourceCulture);
            }
        }

        public static string S_MI_DLG_31537 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31537", resourceCulture);
            }
        }

        public static string S_MI_DLG_31538 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31538", resourceCulture);
            }
        }

        public static string S_MI_DLG_31539 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31539", resourceCulture);
            }
        }

        public static string S_MI_DLG_31540 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31540", resourceCulture);
            }
        }

        public static string S_MI_DLG_31541 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31541", resourceCulture);
            }
        }

        public static string S_MI_DLG_31542 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31542", resourceCulture);
            }
        }

        public static string S_MI_DLG_31543 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31543", resourceCulture);
            }
        }

        public static string S_MI_DLG_31544 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31544", resourceCulture);
            }
        }

        public static string S_MI_DLG_31545 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31545", resourceCulture);
            }
        }

        public static string S_MI_DLG_31546 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31546", resourceCulture);
            }
        }

        public static string S_MI_DLG_31547 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31547", resourceCulture);
            }
        }

        public static string S_MI_DLG_31548 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31548", resourceCulture);
            }
        }

        public static string S_MI_DLG_31549 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31549", resourceCulture);
            }
        }

        public static string S_MI_DLG_31550 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31550", resourceCulture);
            }
        }

        public static string S_MI_DLG_31551 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31551", resourceCulture);
            }
        }

        public static string S_MI_DLG_31552 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31552", resourceCulture);
            }
        }

        public static string S_MI_DLG_31553 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31553", resourceCulture);
            }
        }

        public static string S_MI_DLG_31554 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31554", resourceCulture);
            }
        }

        public static string S_MI_DLG_31555 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31555", resourceCulture);
            }
        }

        public static string S_MI_DLG_31556 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31556", resourceCulture);
            }
        }

        public static string S_MI_DLG_31557 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31557", resourceCulture);
            }
        }

        public static string S_MI_DLG_31558 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31558", resourceCulture);
            }
        }

        public static string S_MI_DLG_31559 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31559", resourceCulture);
            }
        }

        public static string S_MI_DLG_31560 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31560", resourceCulture);
            }
        }

        public static string S_MI_DLG_31561 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31561", resourceCulture);
            }
        }

        public static string S_MI_DLG_31562 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31562", resourceCulture);
            }
        }

        public static string S_MI_DLG_31563 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31563", resourceCulture);
            }
        }

        public static string S_MI_DLG_31564 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31564", resourceCulture);
            }
        }

        public static string S_MI_DLG_31565 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31565", resourceCulture);
            }
        }

        public static string S_MI_DLG_31566 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31566", resourceCulture);
            }
        }

        public static string S_MI_DLG_31567 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31567", resourceCulture);
            }
        }

        public static string S_MI_DLG_31568 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31568", resourceCulture);
            }
        }

        public static string S_MI_DLG_31569 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31569", resourceCulture);
            }
        }

        public static string S_MI_DLG_31570 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31570", resourceCulture);
            }
        }

        public static string S_MI_DLG_31571 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31571", resourceCulture);
            }
        }

        public static string S_MI_DLG_31572 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31572", resourceCulture);
            }
        }

        public static string S_MI_DLG_31573 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31573", resourceCulture);
            }
        }

        public static string S_MI_DLG_31574 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31574", resourceCulture);
            }
        }

        public static string S_MI_DLG_31575 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31575", resourceCulture);
            }
        }

        public static string S_MI_DLG_31576 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31576", resourceCulture);
            }
        }

        public static string S_MI_DLG_31577 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31577", resourceCulture);
            }
        }

        public static string S_MI_DLG_31578 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31578", resourceCulture);
            }
        }

        public static string S_MI_DLG_31579 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31579", resourceCulture);
            }
        }

        public static string S_MI_DLG_31580 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31580", resourceCulture);
            }
        }

        public static string S_MI_DLG_31581 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31581", resourceCulture);
            }
        }

        public static string S_MI_DLG_31582 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31582", resourceCulture);
            }
        }

        public static string S_MI_DLG_31583 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31583", resourceCulture);
            }
        }

        public static string S_MI_DLG_31584 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31584", resourceCulture);
            }
        }

        public static string S_MI_DLG_31585 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31585", resourceCulture);
            }
        }

        public static string S_MI_DLG_31586 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31586", resourceCulture);
            }
        }

        public static string S_MI_DLG_31587 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31587", resourceCulture);
            }
        }

        public static string S_MI_DLG_31588 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31588", resourceCulture);
            }
        }

        public static string S_MI_DLG_31589 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31589", resourceCulture);
            }
        }

        public static string S_MI_DLG_31590 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31590", resourceCulture);
            }
        }

        public static string S_MI_DLG_31591 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31591", resourceCulture);
            }
        }

        public static string S_MI_DLG_31592 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31592", resourceCulture);
            }
        }

        public static string S_MI_DLG_31593 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31593", resourceCulture);
            }
        }

        public static string S_MI_DLG_31594 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31594", resourceCulture);
            }
        }

        public static string S_MI_DLG_31595 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31595", resourceCulture);
            }
        }

        public static string S_MI_DLG_31596 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31596", resourceCulture);
            }
        }

        public static string S_MI_DLG_31597 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31597", resourceCulture);
            }
        }

        public static string S_MI_DLG_31598 {
            get {
                return ResourceManager.GetString("S_MI_DLG_31598", resourceCulture);
            }
        }
    }
}
