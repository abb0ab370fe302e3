/*
 * BatchCommand groups commands into one unit. CommandBatchHandler passes them to a Batcher, whose
 * callback re-dispatches each inner command through Mediator and reports it as executed.
 */
using NHibernate;
using Revisal.Entities;

namespace Draverix.Revisal.ImportExcel
{
    public class BatchCommand : ICommand
    {
        public BatchCommand(ICommand[] commands)
        {
            Commands = commands;
        }

        public ICommand[] Commands { get; private set; }

    }

    public class CommandBatchHandler : CommandHandler<BatchCommand>
    {
        public override void Handle(BatchCommand batch)
        {
            // The using block disposes the Batcher once every command has been handed to the
            // callback, or when one throws.
            using (var batcher = new Batcher(true))
            {
                batcher.Execute(batch.Commands,
                                (session, command) =>
                                    {
                                        Mediator.Send<NoResult>(command);
                                        return ActionResult.Executed;
                                    });
            }
        }
    }

}
