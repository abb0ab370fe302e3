namespace Draverix.Revisal.UI.Common
{
    // Messages sent through the event aggregator; they carry no data.
    public class WizardStarted { }
    public class WizardStopped { }
    public class VersionXmlNewer { }
    public class UpdateCor { }
    public class ContractCorectieImport { }
    public class AngajatorCurentChanged { }
    public class ApplicationClosing { }
    public class ImportClosing { }
}
