/*
 * Runs the enemy scanner dialog as a state machine with None, Scanning and Results states, and
 * keeps the scanner in use and a bucketed last enemy count in public fields.
 */
using ChatterReborn.Machine;
using Gear;

namespace ChatterReborn.DialogEnemyScanner
{
    public class DialogEnemyScannerMachine : StateMachine<DES_Base>
    {
        public void Setup()
        {
            SetupEnum<DES_States>();

            m_start_state = new DES_Base();
            AddState(DES_States.None, m_start_state);
            AddState(DES_States.Scanning, new DES_Scanning());
            AddState(DES_States.Results, new DES_Results());

            // Gives each state a reference back to this machine, skipping null slots.
            foreach (var state in m_states)
            {
                if (state != null)
                    state.SetMachine(this);
            }
        }

        public DES_EnemyResults m_last_results;
        public EnemyScanner m_scanner;

        public void SetScanner(EnemyScanner enemyScanner)
        {
            m_scanner = enemyScanner;
        }

        public void ResetResults()
        {
            m_last_results = DES_EnemyResults.None;
        }

        public void SetResults(int enemyCount)
        {
            // Keeps the current result when its integer value exceeds enemyCount.
            if ((int)m_last_results > enemyCount)
                return;

            // 9 or more gives Alot, 1 to 8 gives Few, and anything lower gives None, so 3 gives
            // Few.
            if (enemyCount >= 9)
            {
                m_last_results = DES_EnemyResults.Alot;
                return;
            }
            if (enemyCount >= 1)
            {
                m_last_results = DES_EnemyResults.Few;
                return;
            }

            m_last_results = DES_EnemyResults.None;
        }

        public void ChangeState(DES_States state)
        {
            // The cast picks the base ChangeState(System.Enum) overload; without it this call
            // would resolve to itself and recurse.
            ChangeState((System.Enum)state);
        }
    }
}
